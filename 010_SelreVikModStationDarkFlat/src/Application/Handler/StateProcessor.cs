/*
 * Runs the application's status flow as a state machine over the attached View's status model. The
 * Upgrade and DownloadUpgrade commands write a new state, and Process runs when a View is attached
 * and on each StateChanged it raises. Process looks at the current state and picks one step:
 * repair, check, download, run the installer, report an error, or mark configurations initialized.
 * Steps share the Model and DownloadProgress read through View and the static Context.View. A View
 * must be attached before State, Model or DownloadProgress are used, since each of them reads
 * through it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Input;
using Dravaza;
using Dravaza.Application;
using Dravaza.Application.Handler;
using SelreVik.ModStation.DarkFlat.Application.Status;
using SelreVik.ModStation.DarkFlat.Menu;

namespace SelreVik.ModStation.DarkFlat.Application.Handler
{
    using Model = SelreVik.ModStation.DarkFlat.Application.Status.Model;

    public class StateProcessor : WindowHandler
    {
        /// <summary>
        /// Backing field for View; it is null until a view is attached and again after Dispose.
        /// </summary>
        View view;

        public StateProcessor( )
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding( Dravaza.Application.Commands.Upgrade, OnUpgrade ),
                new CommandBinding( Dravaza.Application.Commands.DownloadUpgrade, OnDownloadUpgrade )
            };
        }

        public override void Dispose( )
        {
            // Clearing View first unsubscribes from StateChanged, so no event can reach Process
            // after base disposal.
            View = null;
            base.Dispose( );
        }

        /// <summary>
        /// Model and DownloadProgress are read through View on every access, so they throw
        /// NullReferenceException while View is null.
        /// </summary>
        public Model Model { get { return View.Status.Model; } }

        public Background.Model DownloadProgress { get { return View.Status.DownloadProgress; } }

        public View View
        {
            get { return view; }
            set
            {
                if ( view != value )
                {
                    // The old view is unsubscribed before the swap, and the new view's current
                    // state is processed at once; a null view (Dispose) has none.
                    Unsubscribe( view );
                    view = value;
                    Subscribe( view );
                    if ( view != null )
                        Process( );
                }
            }
        }

        void Subscribe( View view )
        {
            if ( view != null )
                view.StateChanged += new EventHandler<Background.Application.Model.States>( OnStateChanged );
        }

        void Unsubscribe( View view )
        {
            if ( view != null )
                view.StateChanged -= new EventHandler<Background.Application.Model.States>( OnStateChanged );
        }

        /// <summary>
        /// State is only a pass-through to Model.State and keeps no copy of its own.
        /// </summary>
        public Background.Application.Model.States State { get { return Model.State; } set { Model.State = value; } }

        /// <summary>
        /// Upgrade sets the state to Installing, which Process handles with Check.
        /// </summary>
        void OnUpgrade( object sender, ExecutedRoutedEventArgs e )
        {
            State = Background.Application.Model.States.Installing;
        }

        /// <summary>
        /// DownloadUpgrade sets the state to Deploying, which Process handles with Download.
        /// </summary>
        void OnDownloadUpgrade( object sender, ExecutedRoutedEventArgs e )
        {
            State = Background.Application.Model.States.Deploying;
        }

        void OnStateChanged( object sender, Background.Application.Model.States e )
        {
            Process( );
        }

        void Process( )
        {
            switch ( State )
            {
                case Background.Application.Model.States.Empty: Repair( ); break;
                // Initialization only moves the state to Installing; Check runs on a later Process
                // call, such as one caused by a StateChanged event.
                case Background.Application.Model.States.Initialization: State = Background.Application.Model.States.Installing; break;
                case Background.Application.Model.States.Installing: Check( ); break;
                case Background.Application.Model.States.Deploying: Download( ); break;
                case Background.Application.Model.States.Setup: Setup( ); break;
                case Background.Application.Model.States.Done: Done( ); break;
                case Background.Application.Model.States.Unavailable: Unavailable( ); break;
                // Failed and Broken send an error tagged with the download or check step, then set
                // IsProlonged, as UpToDate, NotDeployed and Unavailable also do.
                case Background.Application.Model.States.Failed: Dravaza.CAT.Commands.SendError.Execute( "App.Download" ); DownloadProgress.IsProlonged = true; break;
                case Background.Application.Model.States.Broken: Dravaza.CAT.Commands.SendError.Execute( "App.Check" ); DownloadProgress.IsProlonged = true; break;
                case Background.Application.Model.States.UpToDate:
                case Background.Application.Model.States.NotDeployed: DownloadProgress.IsProlonged = true; break;
                // Any state not listed, for example a new enum value, is ignored.
                default: return;
            }
        }

        void Unavailable( )
        {
            // When unavailable, the main menu's view-model state is reset to Empty.
            Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Empty;
            DownloadProgress.IsProlonged = true;
        }

        void Repair( )
        {
            // The main window's Context is pointed at this view before repair and check run.
            Context.View.MainWindow.Context = View;
            Background.Application.Storage.Repair( Model, Context.View.Clients.Model );
        }

        void Check( )
        {
            Context.View.MainWindow.Context = View;
            Background.Application.Storage.Check( Model );
        }

        void Download( )
        {
            Background.Application.Storage.Download( Model, DownloadProgress );
        }

        void Setup( )
        {
            // With no installer path, nothing runs and the state stays at Setup.
            if ( !string.IsNullOrEmpty( Current.Upgrade.Path ) )
                Current.RunAndClose( new ProcessStartInfo( )
                {
                    UseShellExecute = false,
                    FileName = Current.Upgrade.Path,
                    Arguments = "/SILENT"
                } );
        }

        void Done( )
        {
            // Completion is handed on by moving the configurations model to Initialized.
            Context.View.Configurations.State = Background.Configurations.Model.States.Initialized;
        }
    }
}

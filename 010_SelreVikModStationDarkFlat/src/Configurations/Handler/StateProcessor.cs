/*
 * Drives the configuration status through its lifecycle. Each state change on the view reaches
 * Process, which loads stored configurations, downloads or updates them through Storage, shares
 * them, and finally picks a menu page. Two flags record whether a download or an update was
 * already tried. With them, a Corrupted state gets one download before it is reported, and a
 * Downloaded state gets one update before sharing. While an in-progress state is prolonged, the
 * main menu switches to its downloading layout. Errors go through SendError and also mark the work
 * as prolonged.
 */
using System.Collections.Generic;
using System.Windows.Input;
using Dravaza.Application.Handler;
using States = SelreVik.ModStation.Background.Configurations.Model.States;
using Status = SelreVik.ModStation.DarkFlat.Configurations.Status;

namespace SelreVik.ModStation.DarkFlat.Configurations.Handler
{
    using Storage = SelreVik.ModStation.Background.Configurations.Storage;

    public class StateProcessor : WindowHandler
    {
        private View view;
        /// <summary>
        /// Download and Update set these flags and nothing here clears them, so they last for the
        /// processor's lifetime.
        /// </summary>
        private bool wasDownloadAttempt;
        private bool wasUpdatedAttempt;

        public StateProcessor()
        {
            // TryAgain is routed to OnRepair.
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Dravaza.Application.Commands.TryAgain, OnRepair)
            };
        }

        /// <summary>
        /// Clearing View first removes this handler from the view's events; Process then returns
        /// early because the view is null.
        /// </summary>
        public override void Dispose()
        {
            View = null;
            base.Dispose();
        }

        public Status.Model Model
        {
            get
            {
                // State and IsFirstStart go through this property, so they throw when View is
                // null; only IsProlonged tolerates a missing view.
                return View.Status.Model;
            }
        }

        public Background.Model DownloadProgress
        {
            get
            {
                return View.Status.DownloadProgress;
            }
        }

        public View View
        {
            get
            {
                return view;
            }
            set
            {
                // Assigning the same view does nothing. A new view gets the event subscriptions
                // and runs Process at once, so its current state is handled without waiting for a
                // change.
                if (view != value)
                {
                    Unsubscribe(view);
                    view = value;
                    Subscribe(view);
                    Process();
                }
            }
        }

        private void Subscribe(View view)
        {
            if (view != null)
            {
                view.StateChanged += OnStateChanged;
                view.IsProlongedChanged += OnIsProlongedChanged;
            }
        }

        private void Unsubscribe(View view)
        {
            if (view != null)
            {
                view.IsProlongedChanged -= OnIsProlongedChanged;
                view.StateChanged -= OnStateChanged;
            }
        }

        public States State
        {
            get
            {
                return Model.State;
            }
            set
            {
                Model.State = value;
            }
        }

        public bool IsFirstStart
        {
            get
            {
                return Model.IsFirstStart;
            }
            set
            {
                Model.IsFirstStart = value;
            }
        }

        public bool IsProlonged
        {
            get
            {
                // Reads false and ignores writes when there is no view.
                return view?.IsProlonged ?? false;
            }
            set
            {
                if (view != null)
                {
                    view.IsProlonged = value;
                }
            }
        }

        /// <summary>
        /// Does nothing without a view. Once an update has been tried it takes precedence, so after
        /// both a download and an update, a retry runs Update.
        /// </summary>
        private void OnRepair(object sender, ExecutedRoutedEventArgs e)
        {
            if (View != null)
            {
                if (wasUpdatedAttempt)
                {
                    Update();
                }
                else
                {
                    Download();
                }
            }
        }

        private void OnStateChanged(object sender, States e)
        {
            Process();
        }

        /// <summary>
        /// Only reconsiders the menu layout; it does not rerun the whole state handling.
        /// </summary>
        private void OnIsProlongedChanged(object sender, bool e)
        {
            Processing();
        }

        private void Process()
        {
            if (View == null)
            {
                return;
            }

            // A state without a case here causes no action.
            switch (State)
            {
                case States.Loading:
                case States.Loaded:
                case States.Saved:
                    Load();
                    break;

                // The downloaded storage model becomes the view's model. If neither a download nor
                // an update was tried yet, it is updated first; otherwise it is shared.
                case States.Downloaded:
                    View.Model = Storage.Model;
                    if (wasDownloadAttempt || wasUpdatedAttempt)
                    {
                        Share();
                    }
                    else
                    {
                        Update();
                    }
                    break;

                case States.Shared:
                    Loaded();
                    break;

                case States.Downloading:
                case States.Updating:
                case States.Sharing:
                    Processing();
                    break;

                // The first corruption triggers a download. Corruption seen after a download was
                // already tried is reported and the state set to Recovered.
                case States.Corrupted:
                    if (wasDownloadAttempt)
                    {
                        Corrupted();
                    }
                    else
                    {
                        Download();
                    }
                    break;

                // Each failure reports its own key, and Error then sets IsProlonged.
                case States.NotDownloaded:
                    Error("Config.Download");
                    break;

                case States.NotUpdated:
                    Error("Config.Update");
                    break;

                case States.NotShared:
                    Error("Config.Shared");
                    break;

                case States.Updated:
                    Done();
                    break;
            }
        }

        /// <summary>
        /// Puts this view into the main window before storage loads into the status model.
        /// </summary>
        private void Load()
        {
            Context.View.MainWindow.Context = View;
            Storage.Load(Model);
        }

        private void Download()
        {
            wasDownloadAttempt = true;
            Storage.Download(Model, DownloadProgress);
        }

        private void Update()
        {
            wasUpdatedAttempt = true;
            // Also passes the context's current configurations model, so the update relies on that
            // being set.
            Storage.Update(Context.View.Configurations.Model, Model, DownloadProgress);
        }

        private void Share()
        {
            Storage.Share(Model, DownloadProgress);
        }

        /// <summary>
        /// The menu switches to Downloading only in the three in-progress states and only while
        /// prolonged. Nothing here switches it back; Done restores Normal.
        /// </summary>
        private void Processing()
        {
            switch (State)
            {
                case States.Downloading:
                case States.Updating:
                case States.Sharing:
                    if (IsProlonged)
                    {
                        Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Downloading;
                    }
                    break;
            }
        }

        private void Loaded()
        {
            // A first start ends in Done and any other start ends in Updated; Done is Updated, so
            // either leads to Done() in Process.
            if (IsFirstStart)
            {
                State = States.Done;
            }
            else
            {
                State = States.Updated;
            }
        }

        private void Error(string action)
        {
            Dravaza.CAT.Commands.SendError.Execute(action);
            IsProlonged = true;
        }

        /// <summary>
        /// Sets Recovered before the corruption is reported.
        /// </summary>
        private void Corrupted()
        {
            State = States.Recovered;
            Error("Config.Corrupted");
        }

        /// <summary>
        /// Restores the normal menu, then picks a page. A first start auto-detects clients and
        /// opens Clients. Otherwise it opens Modifications when that command can run, and Clients
        /// when it cannot.
        /// </summary>
        private void Done()
        {
            Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Normal;
            if (IsFirstStart)
            {
                SelreVik.Commands.AutoDetectClientsCommand.Execute(null);
                Commands.SelectClientsItem.Execute(null);
            }
            else if (Commands.SelectModificationsItem.CanExecute(null))
            {
                Commands.SelectModificationsItem.Execute(null);
            }
            else
            {
                Commands.SelectClientsItem.Execute(null);
            }
        }
    }
}

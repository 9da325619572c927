/*
 * A button panel that tracks whether its host window is maximized and exposes that as the bindable
 * IsFullscreen property. OnLoaded gives the window to the panel's handler, subscribes to the
 * window's state changes and sets the first value. OnUnloaded unsubscribes through the window the
 * handler still holds and then clears it, so each subscription is undone.
 */
using System.Windows;
using System.Windows.Controls;
using Dravaza.Application.Handler.Decorator;

namespace SelreVik.ModStation.Diagnosis.MainWindow.Buttons
{
    public partial class View : UserControl
    {
        /// <summary>
        /// Its Window property is set on load and cleared on unload.
        /// </summary>
        private ButtonsPanel Handler = new ButtonsPanel();

        public View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looked up anew on each access, so it is null while the control sits in no window.
        /// </summary>
        private Window Window => Window.GetWindow( this );

        #region DependencyProperty IsFullscreen

        public static readonly DependencyProperty IsFullscreenProperty;
        public const bool DefaultIsFullscreen = false;

        public bool IsFullscreen
        {
            get { return ( bool )GetValue( IsFullscreenProperty ); }
            set { SetValue( IsFullscreenProperty, value ); }
        }

        static View()
        {
            var isFullscreenMetadata = new FrameworkPropertyMetadata( DefaultIsFullscreen );
            IsFullscreenProperty = DependencyProperty.Register( "IsFullscreen", typeof( bool ), typeof( View ), isFullscreenMetadata );
        }
        #endregion

        #region Event
        private void OnLoaded( object sender, RoutedEventArgs e )
        {
            Handler.Window = Window;

            if ( Window != null )
            {
                Window.StateChanged += OnWindowStateChanged;

                // Sets the starting value, because StateChanged only fires on later changes.
                UpdateIsFullscreen();
            }
        }

        private void OnUnloaded( object sender, RoutedEventArgs e )
        {
            // The handler still holds the window it was loaded in, after the panel has left it.
            if ( Handler.Window != null )
            {
                Handler.Window.StateChanged -= OnWindowStateChanged;
            }

            Handler.Window = null;
        }

        private void OnWindowStateChanged( object sender, System.EventArgs e )
        {
            UpdateIsFullscreen();
        }

        private void UpdateIsFullscreen()
        {
            // Only Maximized counts as fullscreen; normal, minimized or no window give false.
            IsFullscreen = Window != null ? ( Window.WindowState == WindowState.Maximized ) : false;
        }
        #endregion
    }
}

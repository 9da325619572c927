/*
 * Code-behind for the main window's button panel. It tracks whether the hosting window is
 * maximized through the IsFullscreen dependency property. The load handler hands the window to a
 * ButtonsPanel handler and subscribes to its StateChanged event. The unload handler uses the
 * window stored in that handler to unsubscribe, and then clears it.
 */
using System.Windows;

#region Global Alias

using IHandler = Dravaza.Application.Handler.Decorator.ButtonsPanel;

#endregion

namespace SelreVik.ModStation.DarkFlat.MainWindow.Buttons
{
    public partial class View
    {
        public const bool DefaultIsFullscreen = false;
        public static readonly DependencyProperty IsFullscreenProperty;

        static View()
        {
            var metadata = new FrameworkPropertyMetadata(DefaultIsFullscreen);
            // Registered with the default false, so IsFullscreen reads false until the first
            // update.
            IsFullscreenProperty = DependencyProperty.Register(nameof(IsFullscreen), typeof(bool), typeof(View), metadata);
        }

        private IHandler Handler = new IHandler();

        public View()
        {
            InitializeComponent();
        }

        #region Properties

        /// <summary>
        /// Looked up again on every access. It is null while the control is not inside a window.
        /// </summary>
        private Window Window => Window.GetWindow(this);

        public bool IsFullscreen
        {
            get => (bool) GetValue(IsFullscreenProperty);
            set => SetValue(IsFullscreenProperty, value);
        }

        #endregion

        #region Methods

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Assigned even when null, so the unload handler sees no window and skips
            // unsubscribing.
            Handler.Window = Window;
            if (Window != null)
            {
                Window.StateChanged += OnWindowStateChanged;
                // StateChanged fires only on later changes, so the current state is read once
                // here.
                UpdateIsFullscreen();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Unsubscribing on unload stops the window's event from keeping this view alive and
            // updating it after removal; the handler still holds the window it was loaded in.
            if (Handler.Window != null)
            {
                Handler.Window.StateChanged -= OnWindowStateChanged;
            }

            Handler.Window = null;
        }

        private void OnWindowStateChanged(object sender, System.EventArgs e)
        {
            UpdateIsFullscreen();
        }

        private void UpdateIsFullscreen()
        {
            // True only for Maximized. With no window, null differs from Maximized and gives
            // false.
            IsFullscreen = Window?.WindowState == WindowState.Maximized;
        }

        #endregion
    }
}

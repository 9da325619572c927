/*
 * A strip of window buttons that reports through the IsFullscreen dependency property whether its
 * host window is maximized. It also hands that window to a handler object while it is loaded.
 * Loaded subscribes to the window's StateChanged to keep IsFullscreen current, and Unloaded
 * removes that subscription and clears the handler's window.
 */
using Dravaza.Application.Handler.Decorator;
using System.Windows;
using System.Windows.Controls;
using System;

namespace Dravaza.Application.View.Decorator
{
    public partial class ButtonsPanel : UserControl
    {
        public const bool DefaultIsFullscreen = false;
        public static readonly DependencyProperty IsFullscreenProperty;
        static ButtonsPanel()
        {
            var metadata = new FrameworkPropertyMetadata(DefaultIsFullscreen);

            IsFullscreenProperty = DependencyProperty.Register("IsFullscreen", typeof(bool), typeof(ButtonsPanel), metadata);
        }
        private Dravaza.Application.Handler.Decorator.ButtonsPanel Handler = new Dravaza.Application.Handler.Decorator.ButtonsPanel();
        public ButtonsPanel()
        {
            InitializeComponent();
        }
        private Window Window
        {
            // Resolved again on each access, so it is null while the control sits in no window.
            get { return Window.GetWindow(this); }
        }
        public bool IsFullscreen
        {
            get { return (bool)GetValue(IsFullscreenProperty); }
            set { SetValue(IsFullscreenProperty, value); }
        }
        
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The handler gets the window even when it is null. The StateChanged hookup happens
            // only when a window is present.
            Handler.Window = Window;
            if (Window != null)
            {
                Window.StateChanged += OnWindowStateChanged;

                UpdateIsFullscreen();
            }
        }

        private void OnUnloaded(object sender, RoutedEventArgs e)
        {
            // Pairs with the subscription in OnLoaded, so a panel that loads again does not handle
            // StateChanged twice.
            if (Window != null)
            {
                Window.StateChanged -= OnWindowStateChanged;
            }
            Handler.Window = null;
        }

        private void OnWindowStateChanged(object sender, EventArgs e)
        {
            UpdateIsFullscreen();
        }

        private void UpdateIsFullscreen()
        {
            // Only Maximized counts. Normal, Minimized or a missing window all give false.
            IsFullscreen = (Window != null) && (Window.WindowState == WindowState.Maximized);
        }

    }
}

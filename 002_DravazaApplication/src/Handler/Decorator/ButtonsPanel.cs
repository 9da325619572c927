/*
 * Binds the maximize-or-restore and minimize commands to the window that WindowBindings currently
 * tracks.
 */
namespace Dravaza.Application.Handler.Decorator
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;

    public class ButtonsPanel : WindowHandler
    {
        public ButtonsPanel()
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Commands.MaximizeOrRestoreWindowCommand, OnMaximizeOrRestoreWindow),
                new CommandBinding(Commands.MinimizeWindowCommand, OnMinimizeWindow),
            };
        }

        void OnMaximizeOrRestoreWindow(object sender, ExecutedRoutedEventArgs e)
        {
            if (Window != null)
            {
                // Toggles between Normal and Maximized only; a Minimized window matches no case
                // and is left unchanged.
                switch (Window.WindowState)
                {
                    case WindowState.Normal: Window.WindowState = WindowState.Maximized; break;
                    case WindowState.Maximized: Window.WindowState = WindowState.Normal; break;
                }
            }
        }

        void OnMinimizeWindow(object sender, ExecutedRoutedEventArgs e)
        {
            // Sets Minimized only when the window is not already minimized.
            if (Window.WindowState != WindowState.Minimized)
            {
                Window.WindowState = WindowState.Minimized;
            }
        }
    }
}

/*
 * Holds the application's current WPF window next to a Window model. Assigning a different window
 * raises WindowChanged, with the application as sender.
 */
using System;

namespace Dravaza.Application.Model
{
    public class MainWindow
    {
        private System.Windows.Window window;
        public System.Windows.Window Window
        {
            get { return window; }
            set
            {
                // Assigning the window already held raises nothing.
                if (window != value)
                {
                    window = value;
                    WindowChanged?.Invoke(System.Windows.Application.Current, value);
                }
            }
        }
        public event EventHandler<System.Windows.Window> WindowChanged;
        public Window Model { get; set; } = new Window();
    }
}

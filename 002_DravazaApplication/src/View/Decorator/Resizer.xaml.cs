using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Dravaza.Application.View.Decorator
{
    public partial class Resizer : UserControl
    {
        /// <summary>Called when [resizing border].</summary>
        public event ResizeBorderEventHandler Resizing
        {
            // Handlers go through the routed event system, so they can also be attached in XAML.
            add { AddHandler(ResizeBorderEvent, value); }
            remove { RemoveHandler(ResizeBorderEvent, value); }
        }
        /// <summary>
        /// Raises the resizing event.
        /// </summary>
        /// <param name="parentWindow">The parent window.</param>
        /// <param name="position">The relative position.</param>
        public void ResizeWindow(Window parentWindow, Point position)
        {
            // Direct routing means only handlers on this Resizer get the event; it does not bubble
            // to the window.
            var args = new ResizeBorderEventArgs(Resizer.ResizeBorderEvent, parentWindow, position);
            RaiseEvent(args);
        }
        public Resizer()
        {
            InitializeComponent();

            // A transparent background keeps the border area hit-testable even though nothing is
            // drawn.
            this.Background = Brushes.Transparent;
        }
        /// <summary>
        /// Identifies the ResizeEvent routed event.
        /// </summary>
        public static readonly RoutedEvent ResizeBorderEvent = EventManager.RegisterRoutedEvent("Resizing", RoutingStrategy.Direct, typeof(ResizeBorderEventHandler), typeof(Resizer));
    }
}

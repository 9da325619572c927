using System.Windows;

namespace Dravaza.Application.View
{
    /// <summary>
    /// A resizer dragged to Position (relative to Window).
    /// </summary>
    public class ResizeBorderEventArgs : RoutedEventArgs
    {
        public ResizeBorderEventArgs(RoutedEvent routedEvent, Window window, Point position) : base(routedEvent)
        {
            Window = window;
            Position = position;
        }

        public Window Window { get; }
        public Point Position { get; }
    }
}

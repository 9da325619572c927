/*
 * Turns drags on the resizers in Panel into window resizes. Pressing the left button captures the
 * mouse to that resizer. Each move while it holds capture asks the resizer to resize the window to
 * the mouse position, taken relative to the window. Releasing the button frees the capture. The
 * Resizing handler then moves only the edges given by the resizer's alignment.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Dravaza.Application.View.Decorator
{
    /// <summary>
    /// Frame of resizers over the window's edges and corners; the middle lets the mouse through.
    /// A resizer's alignment tells which edges it moves.
    /// </summary>
    public partial class ResizeBorder : UserControl
    {
        public ResizeBorder()
        {
            InitializeComponent();

            // Each child is cast to Resizer, so Panel may hold only resizers. The four handlers
            // are attached once, here in the constructor.
            foreach (Resizer resizer in Panel.Children)
            {
                resizer.MouseLeftButtonDown += OnMouseLeftButtonDown;
                resizer.MouseMove += OnMouseMove;
                resizer.MouseLeftButtonUp += OnMouseLeftButtonUp;
                resizer.Resizing += OnResizing;
            }
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Handled is set only when capture succeeds. Later moves then keep reaching this
            // resizer even after the pointer leaves it.
            e.Handled = Mouse.Capture(sender as IInputElement);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            var window = Window.GetWindow(this);

            // Moves over a resizer that does not hold capture, such as plain hovering, change
            // nothing.
            if (window != null && Mouse.Captured == sender)
                ((Resizer)sender).ResizeWindow(window, e.GetPosition(window));
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            Mouse.Capture(null);
        }

        /// <summary>
        /// Moves the edges the resizer sits on to the mouse, keeping the window's minimum size.
        /// </summary>
        private void OnResizing(object sender, ResizeBorderEventArgs e)
        {
            var resizer = (Resizer)sender;
            var window = e.Window;

            if (resizer.HorizontalAlignment == HorizontalAlignment.Left)
            {
                // Keeps the right edge fixed while the left one moves. With Left 100 and width
                // 400, right is 500. Dragging to X = -50 gives width 450 and Left 50. When the
                // width is clamped to MinWidth, Left is still placed MinWidth before the right
                // edge.
                double right = window.Left + window.ActualWidth;
                window.Width = Math.Max(window.MinWidth, window.ActualWidth - e.Position.X);
                window.Left = right - window.Width;
            }
            else if (resizer.HorizontalAlignment == HorizontalAlignment.Right)
                window.Width = Math.Max(window.MinWidth, e.Position.X);

            if (resizer.VerticalAlignment == VerticalAlignment.Top)
            {
                // Works like the left edge: the bottom stays where it is and Top follows the
                // clamped height.
                double bottom = window.Top + window.ActualHeight;
                window.Height = Math.Max(window.MinHeight, window.ActualHeight - e.Position.Y);
                window.Top = bottom - window.Height;
            }
            else if (resizer.VerticalAlignment == VerticalAlignment.Bottom)
                window.Height = Math.Max(window.MinHeight, e.Position.Y);
        }
    }
}

/*
 * Lets the user drag the host window by pressing the left mouse button on this panel. A press
 * captures the mouse and records the cursor position relative to the window. While the capture
 * holds, each move shifts the window by the cursor's offset from that point. Button release, loss
 * of capture or the window unloading ends the drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Dravaza.Application.View.Decorator
{
    public partial class MovePanel : UserControl
    {
        protected Window ParentWindow;
        protected bool IsMoving;
        protected Point StartMovingPosition;
        public MovePanel()
        {
            InitializeComponent();

            // With a null background, clicks on empty parts of the panel would not reach it.
            // Transparent makes the whole area hit-testable.
            this.Background = Brushes.Transparent;
        }
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ParentWindow = Window.GetWindow(this);
            if (ParentWindow != null)
            {
                ParentWindow.Unloaded += OnUnloaded;
            }
        }

        private void OnUnloaded(object sender, EventArgs e)
        {
            ResetMoving();
        }

        private void OnMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (Mouse.Capture(sender as IInputElement))
            {
                // Example: the press is at (100,10) and the cursor moves to (130,15) relative to
                // the window. The window then moves by (30,5), which brings the cursor back to
                // (100,10) relative to it, so this start point stays fixed for the whole drag.
                StartMovingPosition = e.GetPosition(ParentWindow);
                IsMoving = true;

                // OnMoving is attached only for the duration of a drag and is removed in
                // ResetMoving.
                MouseMove += OnMoving;
            }
        }

        private void OnMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            ResetMoving();
        }

        private void OnMoving(object sender, MouseEventArgs e)
        {
            if (IsMoving)
            {
                // If another element has taken the capture, the drag ends instead of moving the
                // window.
                if (Mouse.Captured != this)
                {
                    ResetMoving();
                }
                else
                {
                    var offset = Point.Subtract(e.GetPosition(ParentWindow), StartMovingPosition);

                    ParentWindow.Left += offset.X;
                    ParentWindow.Top += offset.Y;
                }
            }
        }

        private void ResetMoving()
        {
            // The guard makes repeated calls harmless, for example from both button-up and window
            // unload.
            if (IsMoving)
            {
                MouseMove -= OnMoving;
                IsMoving = false;

                Mouse.Capture(null);
            }
        }
    }
}

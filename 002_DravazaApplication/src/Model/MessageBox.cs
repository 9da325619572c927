/*
 * Shows a message over the main window by swapping the window's content for a Grid. The Grid
 * stacks the original content, a half-transparent black canvas and the message element. Hide swaps
 * the original content back, and the Grid's Tag carries that content between the two calls.
 */
using Dravaza.Application.View.Decorator;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace Dravaza.Application.Model
{
    public class MessageBox
    {
        public void Show(UIElement messageBox)
        {
            if (Current.MainWindow.Window != null)
            {
                var content = Current.MainWindow.Window.Content as UIElement;
                // Content is cleared first because an element can have only one logical parent.
                // Adding it as a Grid child while it is still the window's content would throw.
                Current.MainWindow.Window.Content = null;
                Current.MainWindow.Window.Content = GenerateDecorator(content, messageBox);

                // Makes WPF re-query CanExecute so that commands reflect the changed content.
                CommandManager.InvalidateRequerySuggested();
            }
        }
        public void Hide()
        {
            if (Current.MainWindow.Window != null)
            {
                object content = Current.MainWindow.Window.Content;
                Current.MainWindow.Window.Content = null;
                Current.MainWindow.Window.Content = DestroyDecorator(content);
            }
        }
        private object GenerateDecorator(UIElement content, UIElement messageBox)
        {
            var rectangle = new Canvas
            { Background = Brushes.Black, Opacity = 0.5, OpacityMask = Brushes.Black };
            var panel = new Grid { Tag = content, Children = { content, rectangle, messageBox } };

            return panel;
        }
        private object DestroyDecorator(object content)
        {
            var panel = content as Grid;
            if (panel?.Tag != null)
            {
                // Clearing Children detaches the original content from the Grid before it goes
                // back into the window. Content that is not a Grid with a Tag is returned
                // unchanged, so Hide without an earlier Show leaves the window as it is.
                panel.Children.Clear();
                content = panel.Tag;
            }
            return content;
        }
    }
}

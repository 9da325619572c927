/*
 * Shows a message box with OK and Cancel bindings; any handler that is left out defaults to hiding
 * the box.
 */
namespace Dravaza.Application.Handler
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;

    public class MessageBoxHandler : WindowHandler
    {
        public void Show(UIElement messageBox) => Show(messageBox, OnDefault, OnDefault);

        public void Show(UIElement messageBox, ExecutedRoutedEventHandler onOk) => Show(messageBox, onOk, OnDefault);

        /// <summary>
        /// The bindings go into the temporary set through the base Show, so Hide removes them
        /// again.
        /// </summary>
        public void Show(UIElement messageBox, ExecutedRoutedEventHandler onOk, ExecutedRoutedEventHandler onCancel) => Show
        (
            messageBox,
            new List<CommandBinding>
            {
                new CommandBinding(Commands.OK, onOk),
                new CommandBinding(Commands.Cancel, onCancel),
            }
        );

        /// <summary>
        /// Used for each handler that is left out; it hides the box and clears the temporary
        /// bindings.
        /// </summary>
        protected void OnDefault(object sender, ExecutedRoutedEventArgs e) => Hide();
    }
}

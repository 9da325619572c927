namespace Dravaza.Application.Handler
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Adds a second, temporary binding set that holds message box bindings only while a box is
    /// shown.
    /// </summary>
    public class WindowHandler : WindowBindings
    {
        public WindowBindings Temperary = new();

        public override void Dispose()
        {
            // Temperary is disposed before the base, so its bindings leave the window first.
            Temperary.Dispose();
            Temperary = null;
            base.Dispose();
        }
        
        public void Show(UIElement messageBox, List<CommandBinding> bindings)
        {
            // Replacing the set detaches any bindings from a box that is still shown.
            Temperary.Bindings = bindings;
            Current.MessageBox.Show(messageBox);
        }

        public void Hide()
        {
            Temperary.Reset();
            Current.MessageBox.Hide();
        }
    }
}

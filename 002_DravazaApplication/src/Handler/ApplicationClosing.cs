/*
 * Handles the Close command by passing its parameter to Current.RunAndClose.
 */
namespace Dravaza.Application.Handler
{
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Windows.Input;

    public class ApplicationClosing : WindowHandler
    {
        public ApplicationClosing()
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(ApplicationCommands.Close, OnCloseApplication)
            };
        }

        /// <summary>
        /// A parameter that is not a ProcessStartInfo reaches RunAndClose as null.
        /// </summary>
        void OnCloseApplication(object sender, ExecutedRoutedEventArgs e) => Current.RunAndClose(e.Parameter as ProcessStartInfo);
    }
}

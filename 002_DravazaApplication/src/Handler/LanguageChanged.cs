/*
 * Handles the ChangeLanguage command by setting Language.Name.
 */
namespace Dravaza.Application.Handler
{
    using System.Collections.Generic;
    using System.Windows.Input;

    public class LanguageChanged : WindowHandler
    {
        public LanguageChanged()
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Commands.ChangeLanguageCommand, OnChangeLanguageApplication)
            };
        }

        /// <summary>
        /// A parameter that is not a string sets the name to null.
        /// </summary>
        void OnChangeLanguageApplication(object sender, ExecutedRoutedEventArgs e) => Language.Name = e.Parameter as string;
    }
}

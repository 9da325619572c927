/*
 * Declares a routed command named ChangeLanguage, owned by Window.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class ChangeLanguageCommand : RoutedCommand
    {
        public ChangeLanguageCommand()
            : base("ChangeLanguage", typeof(Window))
        {
        }
    }
}

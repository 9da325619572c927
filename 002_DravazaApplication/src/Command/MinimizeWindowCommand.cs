/*
 * Declares a routed command named MinimizeWindow, owned by Window.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class MinimizeWindowCommand : RoutedCommand
    {
        public MinimizeWindowCommand()
            : base("MinimizeWindow", typeof(Window))
        {
        }
    }
}

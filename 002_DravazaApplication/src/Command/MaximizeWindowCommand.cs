/*
 * Declares a routed command named MaximizeWindow, owned by Window.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class MaximizeWindowCommand : RoutedCommand
    {
        public MaximizeWindowCommand()
            : base("MaximizeWindow", typeof(Window))
        {
        }
    }
}

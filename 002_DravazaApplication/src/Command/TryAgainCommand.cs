/*
 * Declares a routed command named TryAgain, owned by Window.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class TryAgainCommand : RoutedCommand
    {
        public TryAgainCommand()
            : base("TryAgain", typeof(Window))
        {
        }
    }
}

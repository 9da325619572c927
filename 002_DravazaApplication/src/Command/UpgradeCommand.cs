/*
 * Declares a routed command named Upgrade, owned by Window.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class UpgradeCommand : RoutedCommand
    {
        public UpgradeCommand()
            : base("Upgrade", typeof(Window))
        {
        }
    }
}

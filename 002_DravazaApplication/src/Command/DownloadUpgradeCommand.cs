/*
 * Declares a routed command named DownloadUpgrade, owned by Window.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class DownloadUpgradeCommand : RoutedCommand
    {
        public DownloadUpgradeCommand()
            : base("DownloadUpgrade", typeof(Window))
        {
        }
    }
}

/*
 * Declares a routed command named AutoDetectClients with Window as its owner type.
 */
namespace SelreVik.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class AutoDetectClientsCommand : RoutedCommand
    {
        public AutoDetectClientsCommand() : base("AutoDetectClients", typeof(Window))
        {
        }
    }
}

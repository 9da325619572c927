/*
 * Routed command named "SendError", with Window as owner type, which the SendError handler binds.
 */
using System.Windows;
using System.Windows.Input;

namespace Dravaza.CAT.Command
{
    public class SendErrorCommand : RoutedCommand
    {
        public SendErrorCommand() : base("SendError", typeof(Window))
        {}
    }
}

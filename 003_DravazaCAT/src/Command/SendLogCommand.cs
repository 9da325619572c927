/*
 * Routed command named "SendLog", with Window as owner type; SendLog uses this name as its action.
 */
using System.Windows;
using System.Windows.Input;

namespace Dravaza.CAT.Command
{
    public class SendLogCommand : RoutedCommand
    {
        public SendLogCommand() : base("SendLog", typeof(Window))
        {}
    }
}

/*
 * Declares two routed commands owned by Window, each named after its own class.
 */
namespace Dravaza.Application.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class OKCommand : RoutedCommand
    {
        public OKCommand()
            : base(nameof(OKCommand), typeof(Window))
        {
        }
    }

    public class CancelCommand : RoutedCommand
    {
        public CancelCommand()
            : base(nameof(CancelCommand), typeof(Window))
        {
        }
    }
}

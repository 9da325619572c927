/*
 * Declares the ExcludeClient routed command, registered with Window as its owner type.
 */
namespace SelreVik.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class ExcludeClientCommand : RoutedCommand
    {
        public ExcludeClientCommand() : base("ExcludeClient", typeof(Window))
        {
        }

        private void Execute(object parameter)
        {
        }
    }
}

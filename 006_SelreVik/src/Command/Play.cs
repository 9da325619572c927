/*
 * Declares a routed command registered as PlayClient, owned by Window.
 */
namespace SelreVik.Command
{
    using System.Windows;
    using System.Windows.Input;

    public class Play : RoutedCommand
    {
        public Play() : base("PlayClient", typeof(Window))
        {
        }
    }
}

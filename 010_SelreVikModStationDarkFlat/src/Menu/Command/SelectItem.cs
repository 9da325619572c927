/*
 * Defines the routed command for choosing a menu item, with Window as its owner type.
 */
using System.Windows;
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat.Menu.Command
{
    public class SelectItem : RoutedCommand
    {
        public SelectItem() : base("Menu.SelectItem", typeof(Window))
        {

        }
    }
}

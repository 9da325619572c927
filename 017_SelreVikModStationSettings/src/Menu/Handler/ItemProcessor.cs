using System.Collections.Generic;
using System.Windows.Input;
using Dravaza.Application.Handler;

namespace SelreVik.ModStation.Settings.Menu.Handler
{
    /// <summary>
    /// Shows the page of the menu item named by the SelectItem parameter.
    /// </summary>
    public class ItemProcessor : WindowHandler
    {
        public ItemProcessor()
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Commands.SelectItem, OnItemSelected)
            };
        }

        private void OnItemSelected(object sender, ExecutedRoutedEventArgs e)
        {
            Context.View.Select(e.Parameter as string);
        }
    }
}

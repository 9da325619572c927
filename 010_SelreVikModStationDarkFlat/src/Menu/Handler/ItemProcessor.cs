/*
 * Handles the SelectItem command on a window. It reads the menu item model passed as the parameter
 * and runs the page command matching its name: Clients, Modifications, Settings or Diagnosis.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using Dravaza.Application.Handler;
using SelreVik.ModStation.DarkFlat.Menu.Item;

namespace SelreVik.ModStation.DarkFlat.Menu.Handler
{
    public class ItemProcessor : WindowHandler
    {
        public ItemProcessor()
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Commands.SelectItem, OnItemMenuSelected)
            };
        }

        private void OnItemMenuSelected(object sender, ExecutedRoutedEventArgs e)
        {
            // A parameter that is not an item model, or a name outside the four known keys, is
            // ignored.
            if (e.Parameter is Item.Model model)
            {
                switch (model.Name)
                {
                    case "Menu.Item.Clients": Commands.SelectClientsItem.Execute(null); break;
                    case "Menu.Item.Modifications": Commands.SelectModificationsItem.Execute(null); break;
                    case "Menu.Item.Settings": Commands.SelectSettingsItem.Execute(null); break;
                    case "Menu.Item.Diagnosis": Commands.SelectDiagnosisItem.Execute(null); break;
                }
            }
        }
    }
}

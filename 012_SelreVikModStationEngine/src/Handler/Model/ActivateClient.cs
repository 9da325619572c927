/*
 * Binds the activate-client command to a handler that sets IsActive on the command parameter when
 * that parameter is a Client; any other parameter, null included, is ignored.
 */
namespace SelreVik.ModStation.Engine.Handler.Model
{
    using System.Collections.Generic;
    using System.Windows.Input;
    using Dravaza.Application.Handler;

    public class ActivateClient: WindowHandler
    {
        public ActivateClient()
        {
            this.Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.ActivateClientCommand, this.OnActivateClient)
            };
        }

        protected void OnActivateClient(object sender, ExecutedRoutedEventArgs e)
        {
            if (e.Parameter is SelreVik.ModStation.Engine.Model.Client client)
            {
                client.IsActive = true;
            }
        }
    }
}

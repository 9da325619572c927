/*
 * Shows a removal confirmation for a non-null client. OK hides the dialog and removes the command
 * parameter cast to a client.
 */
using System.Windows;
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat.Clients.Handler
{
	public class ExcludeClient : Engine.Handler.Model.ExcludeClient
	{
		private void OnOk(object sender, ExecutedRoutedEventArgs e)
		{
			Hide();
			Remove(e.Parameter as Engine.Model.Client);
		}

		protected override void Exclude(Engine.Model.Client client)
		{
			if(client != null)
			{
				Show(new Client.Remove.View { DataContext = client }, OnOk);
			}
		}
	}
}

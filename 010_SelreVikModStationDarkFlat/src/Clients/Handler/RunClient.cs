/*
 * Handles restarting a client that is already running. A dialog is shown, and OK kills the stored
 * process and starts the client again with the stored arguments.
 */
using System.Diagnostics;
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat.Clients.Handler
{
	public class RunClient : Engine.Handler.Model.RunClient
	{
		private Process Process;

		private Engine.Model.Client Client;

		private string Arguments;

		private void OnOk(object sender, ExecutedRoutedEventArgs e)
		{
			Hide();
			// This is set before StartClient is called, so the start runs with the flag already
			// raised.
			IsClientAlreadyRunning = true;
			Dravaza.Application.Process.Kill(Process);
			StartClient(Client, Arguments);
		}

		protected override void RestartClient(Process process, Engine.Model.Client client, string arguments)
		{
			Process = process;
			Client = client;
			Arguments = arguments;
			Show(new Client.Restart.View { DataContext = client }, OnOk);
		}
	}
}

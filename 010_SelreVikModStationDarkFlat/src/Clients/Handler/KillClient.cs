/*
 * Offers to kill a running client before an action continues. If the client's executables are
 * running, the process, handler and arguments are stored and a dialog is shown. Otherwise the
 * handler runs at once. A null client does nothing, and exceptions are logged.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;
using Dravaza;
using Dravaza.Application.Handler;

namespace SelreVik.ModStation.DarkFlat.Clients.Handler
{
	public class KillClient : MessageBoxHandler
	{
		private Process Process;

		private Engine.Model.Client Client; 
		
		private EventHandler Handler;

		private EventArgs Arguments;

		private void OnOk(object sender, ExecutedRoutedEventArgs e)
		{
			Dravaza.Application.Process.Kill(Process);
			Hide();
			Handler(this, Arguments);
			// Clearing after the handler drops the stored process and client. Cancel clears them
			// without calling the handler.
			Clear();
		}

		private void OnCancel(object sender, ExecutedRoutedEventArgs e)
		{
			Hide();
			Clear();
		}

		public void Show(Engine.Model.Client client, EventHandler handler)
		{
			Show(client, handler, EventArgs.Empty);
		}
		public void Show(Engine.Model.Client client, EventHandler handler, EventArgs arguments)
		{
			try
			{
				if(client != null)
				{
					Process process;
					if(Dravaza.Application.Process.IsRunning(client.Executables, out process))
					{
						Client = client;
						Process = process;
						Handler = handler;
						Arguments = arguments;
						Show(new Client.Kill.View { DataContext = client }, OnOk, OnCancel);
					}
					else
					{
						handler(this, arguments);
					}
				}
			}
			catch(System.Exception error)
			{
				Logger.Log(new ApplicationException("KillClient failed", error));
			}
		}

		private void Clear()
		{
			Process = null;
			Client = null;
			Handler = null;
			// Arguments is reset to EventArgs.Empty, not null.
			Arguments = EventArgs.Empty;
		}
	}
}

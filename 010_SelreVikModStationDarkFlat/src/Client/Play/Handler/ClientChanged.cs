/*
 * Keeps a play view bound to the active client and rebuilds its view model when the culture, that
 * client's configuration or the configurations state changes. The view's model also serves as the
 * tracked client, so the Client setter moves the configuration subscription from the old client to
 * the new one.
 */
using Dravaza.Application;
using States = SelreVik.ModStation.Background.Configurations.Model.States;

namespace SelreVik.ModStation.DarkFlat.Client.Play.Handler
{
	public class ClientChanged : System.IDisposable
	{
		public ClientChanged(View view)
		{
			View = view;
			Language.CultureChanged += OnCultureChanged;
			Context.View.Clients.ActiveChanged += OnClientChanged;
			Context.View.Configurations.StateChanged += OnConfigurationsStateChanged;
			// This is assigned after the event hooks, so the setter subscribes to the
			// configuration events of the client that is active now.
			Client = Context.View.Clients.Active;
		}

		public void Dispose()
		{
			Language.CultureChanged -= OnCultureChanged;
			Context.View.Clients.ActiveChanged -= OnClientChanged;
			Context.View.Configurations.StateChanged -= OnConfigurationsStateChanged;
			Unsubscribe(View.Model);
		}

		public View View { get; set; }

		private Engine.Model.Client Client
		{
			get { return View.Model; }
			set
			{
				if(View.Model != value)
				{
					Unsubscribe(View.Model);
					View.Model = value;
					Subscribe(View.Model);
				}
			}
		}

		private void Subscribe(Engine.Model.Client client)
		{
			if(client != null)
			{
				client.ConfigurationChanged += OnConfigurationChanged;
			}
		}

		private void Unsubscribe(Engine.Model.Client client)
		{
			if(client != null)
			{
				client.ConfigurationChanged -= OnConfigurationChanged;
			}
		}

		private void OnClientChanged(object sender, Engine.Model.Client e)
		{
			Client = e;
		}

		private void OnCultureChanged(object sender, System.Globalization.CultureInfo e)
		{
			Update();
		}

		private void OnConfigurationChanged(object sender, Configuration.Model.Configuration e)
		{
			Update();
		}

		private void OnConfigurationsStateChanged(object sender, States e)
		{
			Update();
		}

		private void Update()
		{
			// A new view model is built each time, so every trigger shows the current model.
			View.ViewModel = Factory.ViewModel(View.Model);
		}
	}
}

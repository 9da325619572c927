/*
 * Selects a configuration for each client when the clients view or configurations view is
 * replaced, when the configurations model changes, or when a client is added. Each setter moves
 * its event subscription to the new view and then selects again for all clients.
 */
using System;

namespace SelreVik.ModStation.DarkFlat.Clients.Handler
{
	public class ConfigurationSelector : IDisposable
	{
		public void Dispose()
		{
			// Setting both through their setters removes both subscriptions, and the Update that
			// follows finds no clients and does nothing.
			Clients = null;
			Configurations = null;
		}

		private View clients;

		public View Clients
		{
			get { return clients; }
			set
			{
				if(clients != value)
				{
					Unsubscribe(clients);
					clients = value;
					Subscribe(clients);
					Update();
				}
			}
		}

		private void Subscribe(View context)
		{
			if(context != null)
			{
				context.Added += OnClientAdded;
			}
		}

		private void Unsubscribe(View context)
		{
			if(context != null)
			{
				context.Added -= OnClientAdded;
			}
		}

		private Configurations.View configurations;

		public Configurations.View Configurations
		{
			get { return configurations; }
			set
			{
				if(configurations != value)
				{
					Unsubscribe(configurations);
					configurations = value;
					Subscribe(configurations);
					Update();
				}
			}
		}

		private void Subscribe(Configurations.View configurations)
		{
			if(configurations != null)
			{
				configurations.ModelChanged += OnConfigurationsChanged;
			}
		}

		private void Unsubscribe(Configurations.View configurations)
		{
			if(configurations != null)
			{
				configurations.ModelChanged -= OnConfigurationsChanged;
			}
		}

		private void OnConfigurationsChanged(object sender, Configuration.Model.Configurations e)
		{
			Update();
		}

		private void OnClientAdded(object sender, Engine.Model.Client e)
		{
			Update(e);
		}

		private void Update()
		{
			if(Clients != null && Clients.Model != null)
			{
				foreach(var client in Clients.Model)
				{
					Update(client);
				}
			}
		}

		private void Update(Engine.Model.Client client)
		{
			// Nothing is selected until a configurations view is set, so clients added earlier
			// keep their current configuration until the next full Update.
			if(client != null && Configurations != null)
			{
				client.Configuration = DarkFlat.Configurations.Factory.Select(client);
			}
		}
	}
}

/*
 * Groups the client-list handlers and builds the client model, view model and view from raw client
 * data. Most handlers share the clients model from the context view. The first-start flags depend
 * on whether that model holds any clients.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.DarkFlat.Clients
{
	public class Handlers
	{
		public Engine.Handler.Model.ActivateClient ActivateClient;

		public Handler.AppendClient AppendClient;

		public Handler.ExcludeClient ExcludeClient;

		public Handler.RunClient RunClient;

		public Handler.ConfigurationSelector ConfigurationSelector;

		public Handler.FirstStart FirstStart;
	}

	public static class Factory
	{ 
		public static Engine.Model.Clients Model(List<SelreVik.Model.Raw.Client> rawModel)
		{ return Engine.Factory.Model.Clients.Generate(rawModel); }

		public static ViewModel ViewModel(Engine.Model.Clients model)
		{ return new ViewModel { Model = model }; }

		public static Handlers Handler()
		{
			// In the FirstStart initializer, View is set first because the IsFirstStart and
			// HasClients setters write through View.Status.
			return new Handlers
			{
				ActivateClient = new Engine.Handler.Model.ActivateClient(),
				AppendClient = new Handler.AppendClient { Model = Context.View.Clients.Model },
				ExcludeClient = new Handler.ExcludeClient { Model = Context.View.Clients.Model },
				RunClient = new Handler.RunClient { Model = Context.View.Clients.Model },
				ConfigurationSelector = new Handler.ConfigurationSelector { Clients = Context.View.Clients, Configurations = Context.View.Configurations },
				FirstStart = new Handler.FirstStart { View = Context.View.Clients, IsFirstStart = IsFirstStart, HasClients = HasClients }
			};
		}

		public static View View(List<SelreVik.Model.Raw.Client> rawModel)
		{
			var view = new View { Model = Model(rawModel) };
			Status.Factory.Build(view.Status);
			return view;
		}

		public static bool IsFirstStart
		{ 
			get { return !HasClients; }
		}

		public static bool HasClients
		{ 
			// The null-conditional count gives null when the view or model is missing, and null >
			// 0 is false. So with no clients, HasClients is false and IsFirstStart is true.
			get { return Context.View.Clients?.Model?.Count > 0; }
		}
	}
}

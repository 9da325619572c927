/*
 * Builds the configuration view with its status model filled in, attaches a state processor to
 * that view, and finds a client's configuration. Handler(view) expects a view whose status already
 * has a model, as View() supplies, because assigning the view to the processor runs its state
 * handling at once.
 */
using View = SelreVik.ModStation.DarkFlat.Configurations.View;
using Engine = SelreVik.ModStation.Engine;
using Handler = SelreVik.ModStation.DarkFlat.Configurations.Handler;

namespace SelreVik.ModStation.DarkFlat.Configurations
{
    public static class Factory
    {
        public static View View()
        {
            var view = new View();

            Status.Factory.Build(view.Status);
            return view;
        }

        public static Handlers Handler(View view)
        {
            var handlers = new Handlers
            {
                StateProcessor = new Handler.StateProcessor
                {
                    View = view,
                    IsFirstStart = Clients.Factory.IsFirstStart
                }
            };

            return handlers;
        }

        /// <summary>
        /// Returns null when the client is null or no configurations model is loaded; otherwise
        /// asks that model for the configuration of the client's realm.
        /// </summary>
        public static SelreVik.ModStation.Configuration.Model.Configuration Select(Engine.Model.Client client)
        {
            SelreVik.ModStation.Configuration.Model.Configuration configuration = null;

            if ((client != null) && (Context.View.Configurations.Model != null))
            {
                configuration = Context.View.Configurations.Model.Actual(client.Realm);
            }

            return configuration;
        }
    }
}

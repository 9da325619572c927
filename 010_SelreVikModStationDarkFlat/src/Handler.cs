/*
 * Wires the application's handlers: it first sets the shared Hole and CAT context handlers, then
 * attaches a handler to each part of a built View, some made from the view part they serve.
 */
namespace SelreVik.ModStation.DarkFlat
{
    public class Handler
    {
        public Handler(View view)
        {
            Dravaza.Hole.Context.Handler = Dravaza.Hole.Factory.Context.Handler();
            Dravaza.CAT.Context.Handler = Dravaza.CAT.Factory.Context.Handler();
            ModStation.CAT.Context.Handler = ModStation.CAT.Factory.Context.Handler();

            view.Clients.Handler = Clients.Factory.Handler();

            view.Application.Handler = Application.Factory.Handler(view.Application);
            view.Configurations.Handler = Configurations.Factory.Handler(view.Configurations);
            view.Modifications.Handler = Modifications.Factory.Handler();
            view.Modifications.Groups.Handler = Groups.Factory.Handler();

            view.Modifications.Status.Play.Handler = Client.Play.Factory.Handler(view.Modifications.Status.Play);
            // These two attach to static context views that Settings.Factory.View sets during the
            // View constructor, so a Handler built before that would find them unset.
            ModStation.Settings.TraceRoute.Context.View.Handler = ModStation.Settings.TraceRoute.Factory.Handler();
            ModStation.Settings.Menu.Context.View.Handler = ModStation.Settings.Menu.Factory.Handler();
            
            view.MainWindow.Menu.Handler = Menu.Factory.Handler();
        }
    }
}

/*
 * Builds the settings view and stores its information, trace-route and menu views in static
 * contexts, so calling it again replaces those shared references.
 */
using InformationContext = SelreVik.ModStation.Settings.Information.Context;
using InformationFactory = SelreVik.ModStation.Settings.Information.Factory;
using MenuContext = SelreVik.ModStation.Settings.Menu.Context;
using MenuFactory = SelreVik.ModStation.Settings.Menu.Factory;
using TraceRouteContext = SelreVik.ModStation.Settings.TraceRoute.Context;
using TraceRouteFactory = SelreVik.ModStation.Settings.TraceRoute.Factory;

namespace SelreVik.ModStation.DarkFlat.Settings
{
    public static class Factory
    {
        public static View View(Engine.Model.Clients clients)
        {
            InformationContext.View = InformationFactory.View(clients);
            TraceRouteContext.View = TraceRouteFactory.View();

            var view = new View();
            // The menu is built only after the view exists, because its builder takes both the
            // view's menu and the view itself.
            MenuContext.View = MenuFactory.Build(view.Menu, view);

            return view;
        }
    }
}

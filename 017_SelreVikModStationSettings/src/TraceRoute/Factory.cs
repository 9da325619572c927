using TraceRouteModel = SelreVik.ModStation.Background.TraceRoute.Model;

namespace SelreVik.ModStation.Settings.TraceRoute
{
    public static class Factory
    {
        /// <summary>
        /// The view shows one route model, which each trace fills in again.
        /// </summary>
        public static View View()
        {
            return new View { Model = new TraceRouteModel() };
        }

        public static Handlers Handler()
        {
            return new Handlers
            {
                Tracer = new Handler.Tracer()
            };
        }
    }
}

/*
 * Holds the trace page's command handler; Factory.Handler fills it with a Tracer.
 */
namespace SelreVik.ModStation.Settings.TraceRoute
{
    public class Handlers
    {
        public Handler.Tracer Tracer;
    }
}

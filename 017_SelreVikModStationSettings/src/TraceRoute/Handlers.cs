namespace SelreVik.ModStation.Settings.TraceRoute
{
    public class Handlers : System.IDisposable
    {
        public Handler.Tracer Tracer;

        public void Dispose()
        {
            Tracer.Dispose();
        }
    }
}

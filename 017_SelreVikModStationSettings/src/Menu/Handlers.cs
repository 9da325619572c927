namespace SelreVik.ModStation.Settings.Menu
{
    public class Handlers : System.IDisposable
    {
        public Handler.ItemProcessor ItemProcessor;

        public void Dispose()
        {
            ItemProcessor.Dispose();
        }
    }
}

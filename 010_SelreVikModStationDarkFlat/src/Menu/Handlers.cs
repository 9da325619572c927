/*
 * Holds the menu's item processor so that disposing the holder disposes it.
 */
namespace SelreVik.ModStation.DarkFlat.Menu
{
   public class Handlers : System.IDisposable
   {
      public void Dispose()
      {
         this.ItemProcessor.Dispose();
      }

      public Handler.ItemProcessor ItemProcessor;
   }
}

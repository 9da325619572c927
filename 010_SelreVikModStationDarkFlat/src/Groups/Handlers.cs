/*
 * Holds the two group handlers so they are disposed together, ReadOnlyMaker first. Both fields
 * must be set before Dispose is called.
 */
namespace SelreVik.ModStation.DarkFlat.Groups
{
   public class Handlers : System.IDisposable
   {
      public void Dispose()
      {
         this.ReadOnlyMaker.Dispose();
         this.UpdateHints.Dispose();
      }

      public Handler.ReadOnlyMaker ReadOnlyMaker;
      public Handler.UpdateHints UpdateHints;
   }
}

/*
 * Routed command named Modifications.CopyToClipboard, registered with Window as its owner type.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Command
{
   public class CopyToClipboard : System.Windows.Input.RoutedCommand
   {
      public CopyToClipboard()
         : base("Modifications.CopyToClipboard", typeof(System.Windows.Window))
      {
      }
   }
}

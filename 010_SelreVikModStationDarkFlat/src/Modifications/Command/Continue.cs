/*
 * Routed command named Modifications.Continue, registered with Window as its owner type.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Command
{
   public class Continue : System.Windows.Input.RoutedCommand
   {
      public Continue()
         : base("Modifications.Continue", typeof(System.Windows.Window))
      {
      }
   }
}

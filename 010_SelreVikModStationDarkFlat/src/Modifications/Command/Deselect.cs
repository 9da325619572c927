/*
 * Routed command named Modifications.Deselect, registered with Window as its owner type.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Command
{
   public class Deselect : System.Windows.Input.RoutedCommand
   {
      public Deselect()
         : base("Modifications.Deselect", typeof(System.Windows.Window))
      {
      }
   }
}

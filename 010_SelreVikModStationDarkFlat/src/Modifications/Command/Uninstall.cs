/*
 * Routed command named Modifications.Uninstall, registered with Window as its owner type.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Command
{
   public class Uninstall : System.Windows.Input.RoutedCommand
   {
      public Uninstall()
         : base("Modifications.Uninstall", typeof(System.Windows.Window))
      {
      }
   }
}

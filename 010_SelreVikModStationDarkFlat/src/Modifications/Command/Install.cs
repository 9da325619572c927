/*
 * Routed command named Modifications.Install, registered with Window as its owner type.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Command
{
   public class Install : System.Windows.Input.RoutedCommand
   {
      public Install()
         : base("Modifications.Install", typeof(System.Windows.Window))
      {
      }
   }
}

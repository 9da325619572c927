/*
 * Routed command named Modifications.Select, registered with Window as its owner type.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Command
{
   public class Select : System.Windows.Input.RoutedCommand
   {
      public Select()
         : base("Modifications.Select", typeof(System.Windows.Window))
      {
      }
   }
}

/*
 * Empty RelayCommand subclass whose type marks the mods-installed command instance.
 */
namespace Dravaza.Hole.Command {
   public class ModsWasInstalledCommand : RelayCommand { }
}

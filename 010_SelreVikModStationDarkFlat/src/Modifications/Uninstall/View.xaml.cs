/*
 * Code-behind for the uninstall view, which only initializes its XAML content.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Uninstall {
  public partial class View {
    public View() {
      InitializeComponent();
    }
  }
}

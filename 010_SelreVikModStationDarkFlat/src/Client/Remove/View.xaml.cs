using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Client.Remove
{
  public partial class View: UserControl
  {
    /// <summary>
    /// Confirmation panel; its DataContext is the client.
    /// </summary>
    public View()
    {
      InitializeComponent();
    }
  }
}

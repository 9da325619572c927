using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Client.Restart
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

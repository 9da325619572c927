/*
 * A user control whose only behavior is loading its markup.
 */
using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Client.Kill
{
  public partial class View: UserControl
  {
    public View()
    {
      InitializeComponent();
    }
  }
}

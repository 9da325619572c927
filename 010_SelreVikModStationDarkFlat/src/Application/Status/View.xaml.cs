using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Application.Status
{
  /// <summary>
  /// The application's status page: the welcome picture, the state and the upgrade buttons.
  /// </summary>
  public partial class View: UserControl
  {
    public View()
    {
      InitializeComponent();
      Welcome.Source = Dravaza.Control.ImageItemConverter.Load( Factory.Image.Path );
    }

    // Model

    private Model model;
    public Model Model
    {
      get { return model; }
      set { DataContext = Factory.ViewModel( model = value, DownloadProgress ); }
    }

    // DownloadProgress

    public Background.Model DownloadProgress { get; } = new Background.Model();

    // IsProlonged

    public bool IsProlonged
    {
      get { return DownloadProgress.IsProlonged; }
      set { DownloadProgress.IsProlonged = value; }
    }
  }
}

/*
 * When the link is clicked, opens the selected modification's URL with Process.Start, accepting
 * only absolute http or https addresses; any other value, or a failure to launch, is logged as
 * CannotOpenUrl instead of being thrown.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat.Modifications.Description {

  public partial class View {

    public View() {
      InitializeComponent();
    }

    private void OnUrlClick(object sender, MouseButtonEventArgs e) {
      var viewModel = (sender as FrameworkElement)?.DataContext as Item.ViewModel;
      var selected = viewModel?.Selected;

      if (selected != null && selected.HasUrl)
        try {
          if (!IsWebUrl(selected.Url))
            throw new UriFormatException(selected.Url);
          System.Diagnostics.Process.Start(selected.Url);
        } catch (Exception exception) {
          Dravaza.Logger.Log(new CannotOpenUrl(selected.Url, exception));
        }
    }

    private static bool IsWebUrl(string value) {
      Uri uri;
      return Uri.TryCreate(value, UriKind.Absolute, out uri)
          && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
    }
  }
}

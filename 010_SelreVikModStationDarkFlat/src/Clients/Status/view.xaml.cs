/*
 * Status view whose IsFirstStart and HasClients read and write the current Model, and which binds
 * through a view model made from that Model. Its click handler clears the first-start flag and
 * then runs the select command on the Modifications menu item.
 */
using System.Windows;
using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Clients.Status
{
	public partial class View: UserControl
	{
    public View()
    {
      InitializeComponent();
    }

    // Model

    private Model model;
    public Model Model
    {
      get { return model; }
      // Each assignment stores the model and then replaces both ViewModel and DataContext with a
      // fresh Factory view model, even when the same model is assigned again.
      set { this.ViewModel = Factory.ViewModel( model = value ); }
    }

    // ViewModel

    private ViewModel viewModel;
    public ViewModel ViewModel
    {
      get { return viewModel; }
      set { DataContext = viewModel = value; }
    }

    // Controls

    public bool IsFirstStart
    {
      get { return Model?.IsFirstStart ?? false; }
      set
      {
        // With no model, writes are dropped and reads give false.
        if( Model != null )
          Model.IsFirstStart = value;
      }
    }

    public bool HasClients
    {
      get { return Model?.HasClients ?? false; }
      set
      {
        if( Model != null )
          Model.HasClients = value;
      }
    }

    // Handler

    private void OnClick( object sender, RoutedEventArgs e )
    {
      // The flag is cleared first, so the status already shows the change when the menu selection
      // runs.
      IsFirstStart = false;
      Commands.SelectItem.Execute( Context.View.MainWindow.Menu.Modifications );
    }
	}
}

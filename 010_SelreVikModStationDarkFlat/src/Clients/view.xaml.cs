/*
 * Binds a clients collection model to this view and republishes its changes as this view's own
 * Added, Removed and ActiveChanged events. Swapping Model unsubscribes the old collection and
 * replays each of its items as Removed. It then subscribes the new collection and replays each of
 * its items as Added, copies its active client and builds a new view model. ModelChanged is raised
 * last. For example, replacing a model of two clients with one of three raises two Removed, then
 * three Added, then ActiveChanged and ModelChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;



namespace SelreVik.ModStation.DarkFlat.Clients
{
  using Model = SelreVik.ModStation.Engine.Model;

  public partial class View: UserControl
  {
    public View()
    {
      InitializeComponent();
    }

    // Model

    private Model.Clients model;
    public Model.Clients Model
    {
      get { return model; }
      set
      {
        if( model != value )
        {
          Unsubscribe( model );
          model = value;
          Subscribe( model );
          // A null model sets Active to null, which still raises ActiveChanged.
          Active = model?.Active;

          ViewModel = Factory.ViewModel( Model );

          // Raised only after Active and the view model are updated, so listeners see a consistent
          // view.
          ModelChanged?.Invoke( this, model );
        }
      }
    }

    private void Subscribe( Model.Clients model )
    {
      if( model != null )
      {
        model.Added += OnAdded;
        model.Removed += OnRemoved;
        model.ActiveChanged += OnActiveChanged;
        // Replayed items carry this view as sender, while live collection events pass the model's
        // sender through.
        foreach( var item in model )
          OnAdded( this, item );
      }
    }

    private void Unsubscribe( Model.Clients model )
    {
      if( model != null )
      {
        model.Added -= OnAdded;
        model.Removed -= OnRemoved;
        model.ActiveChanged -= OnActiveChanged;
        foreach( var item in model )
          OnRemoved( this, item );
      }
    }

    public event EventHandler<Model.Clients> ModelChanged;

    public event EventHandler<Model.Client> Added;

    public event EventHandler<Model.Client> Removed;

    // ViewModel

    private ViewModel viewModel;
    public ViewModel ViewModel
    {
      get { return viewModel; }
      protected set { DataContext = viewModel = value; }
    }

    // Handler

    public Handlers Handler;

    // Clients

    private Model.Client active;
    public Model.Client Active
    {
      get { return active; }
      set
      {
        // No equality check: assigning the current value raises ActiveChanged again.
        active = value;
        ActiveChanged?.Invoke( this, value );
      }
    }

    public event EventHandler<Model.Client> ActiveChanged;

    // Handle

    private void OnActiveChanged( object sender, Model.Client e )
    {
      Active = e;
    }

    private void OnAdded( object sender, Model.Client e )
    {
      Added?.Invoke( sender, e );
    }

    private void OnRemoved( object sender, Model.Client e )
    {
      Removed?.Invoke( sender, e );
    }
  }
}

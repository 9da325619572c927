/*
 * Wraps a status Model for binding and turns its IsFirstStart and HasClients change events into
 * PropertyChanged notifications. Setting Model moves both event subscriptions from the old model
 * to the new one. While no model is set, both properties read as false.
 */
using System.ComponentModel;

namespace SelreVik.ModStation.DarkFlat.Clients.Status
{
  public class ViewModel: System.ComponentModel.INotifyPropertyChanged
  {
    // Model

    private Model model;
    public Model Model
    {
      get { return model; }
      set
      {
        // The equality check stops the same model from being subscribed twice, and unsubscribing
        // before replacing keeps a dropped model from still raising notifications here.
        if( model != value )
        {
          Unsubscribe( model );
          model = value;
          Subscribe( model );
        }
      }
    }

    protected void Subscribe( Model model )
    {
      if( model != null )
      {
        model.IsFirstStartChanged += OnIsFirstStartChanged;
        model.HasClientsChanged += OnHasClientsChanged;
      }
    }

    protected void Unsubscribe( Model model )
    {
      if( model != null )
      {
        model.IsFirstStartChanged -= OnIsFirstStartChanged;
        model.HasClientsChanged -= OnHasClientsChanged;
      }
    }

    // IsFirstStart

    public bool IsFirstStart
    {
      // A null model reads as false rather than throwing.
      get { return model?.IsFirstStart ?? false; }
    }

    // HasClients

    public bool HasClients
    {
      get { return model?.HasClients ?? false; }
    }

    // Handle

    private void OnIsFirstStartChanged( object sender, bool e )
    {
      // The event's bool argument is ignored; binding rereads the property, which asks the model
      // again.
      PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "IsFirstStart" ) );
    }

    private void OnHasClientsChanged( object sender, bool e )
    {
      PropertyChanged?.Invoke( this, new PropertyChangedEventArgs( "HasClients" ) );
    }

    // INotifyPropertyChanged

    public event PropertyChangedEventHandler PropertyChanged;
  }
}

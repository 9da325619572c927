/*
 * Code-behind for the modifications panel. It passes an engine model to its status area and
 * exposes that area's state to other code. Setting Model moves the ContainerChanged subscription
 * from the old model to the new one, hands the client to the play control, then raises
 * ModelChanged followed by ModelUpdated. ViewModel drives DataContext and visibility, and a null
 * view model collapses the panel. State, Metrics, CorruptedModification and IsProlonged, with
 * their events, forward to the status control, so Status.Model must exist before they are used.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications {

  using Install = Modification.Install;
  using States = Background.Modifications.Model.States;

  public partial class View {
    public View() {
      InitializeComponent();
    }

    #region Model

    Engine.Model.Modifications model;
    public Handlers Handler;

    public event System.EventHandler<Engine.Model.Modifications> ModelChanged;
    public event System.EventHandler<Engine.Model.Modifications> ModelUpdated;

    public Engine.Model.Modifications Model {
      get { return this.model; }
      set {
        if (!ReferenceEquals(this.model, value)) {
          // Unsubscribing before the swap stops the old model from still raising ModelUpdated
          // here; both helpers accept null.
          Unsubscribe(this.model);
          this.model = value;
          this.Status.Play.Model = value?.Client;
          Subscribe(this.model);
          ModelChanged?.Invoke(this, value);
          // Through the subscription above, ModelUpdated also fires on each ContainerChanged of
          // the current model.
          OnModelUpdated();
        };
      }
    }

    private void Subscribe(Engine.Model.Modifications model) {
      if (null != model) model.ContainerChanged += OnModelUpdated;
    }
    private void Unsubscribe(Engine.Model.Modifications model) {
      if (null != model) model.ContainerChanged -= OnModelUpdated;
    }

    #endregion

    #region ViewModel

    Item.ViewModel viewModel;

    public Item.ViewModel ViewModel {
      get { return this.viewModel; }
      set {
        if (!ReferenceEquals(this.viewModel, value)) {
          this.DataContext = this.viewModel = value;
          this.Visibility = value == null ? System.Windows.Visibility.Collapsed : System.Windows.Visibility.Visible;
          // Scroll position resets to the top whenever a different view model is shown; the cast
          // throws if ScrollViewerPanel is not a ScrollViewer.
          var scrollViewer = (System.Windows.Controls.ScrollViewer)this.GroupPanel.ScrollViewerPanel;
          scrollViewer.ScrollToHome();
        };
      }
    }

    #endregion

    #region Client

    public Engine.Model.Client Client { get { return Model?.Client; } }

    #endregion

    #region State

    /// <summary>
    /// These members forward to Status.Model; handlers added here are stored on that model.
    /// </summary>
    public States State {
      get { return this.Status.Model.State; }
      set { this.Status.Model.State = value; }
    }

    public event System.EventHandler<States> StateChanged {
      add { this.Status.Model.StateChanged += value; }
      remove { this.Status.Model.StateChanged -= value; }
    }

    #endregion

    #region  Metrics

    public Install.Model Metrics {
      get { return this.Status.Model.Metrics; }
      set { this.Status.Model.Metrics = value; }
    }

    public event System.EventHandler<Install.Model> MetricsChanged {
      add { this.Status.Model.MetricsChanged += value; }
      remove { this.Status.Model.MetricsChanged -= value; }
    }

    #endregion

    #region CorruptedModification

    public string CorruptedModification {
      get { return this.Status.Model.CorruptedModification; }
      set { this.Status.Model.CorruptedModification = value; }
    }

    public event System.EventHandler<string> CorruptedModificationChanged {
      add { this.Status.Model.CorruptedModificationChanged += value; }
      remove { this.Status.Model.CorruptedModificationChanged -= value; }
    }


    #endregion

    #region IsReadOnly

    /// <summary>
    /// With no model, the panel counts as read-only.
    /// </summary>
    public bool IsReadOnly => Model?.IsReadOnly ?? true;

    #endregion

    #region IsFrozen

    /// <summary>
    /// Freezing only toggles GroupPanel.IsEnabled.
    /// </summary>
    public bool IsFrozen {
      get { return !GroupPanel.IsEnabled; }
      set { GroupPanel.IsEnabled = !value; }
    }

    #endregion

    #region IsProlonged

    public bool IsProlonged {
      get { return Status.IsProlonged; }
      set { Status.IsProlonged = value; }
    }

    public event System.EventHandler<bool> IsProlongedChanged {
      add { Status.IsProlongedChanged += value; }
      remove { Status.IsProlongedChanged -= value; }
    }

    #endregion

    #region Event-handlers

    public void OnModelUpdated() {
      ModelUpdated?.Invoke(this, this.Model);
    }

    private void OnMovieClick(object sender, System.Windows.Input.MouseButtonEventArgs e) {
      var viewModel = (sender as System.Windows.FrameworkElement)?.DataContext as Item.ViewModel;
      var selected = viewModel?.Selected;

      if (selected != null && selected.HasMovie)
        try {
          if (!IsWebUrl(selected.Movie))
            throw new System.UriFormatException(selected.Movie);
          System.Diagnostics.Process.Start(selected.Movie);
        } catch (System.Exception exception) {
          Dravaza.Logger.Log(new CannotOpenUrl(selected.Movie, exception));
        }
    }

    private static bool IsWebUrl(string value) {
      // Same rule as the link handler: relative addresses and schemes other than http and https
      // are rejected before Process.Start.
      System.Uri uri;
      return System.Uri.TryCreate(value, System.UriKind.Absolute, out uri)
          && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
    }

    #endregion
  }
}

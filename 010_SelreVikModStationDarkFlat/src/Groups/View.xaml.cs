/*
 * Shows the modification groups and reports the active one. Setting Model moves the ActiveChanged
 * subscription from the old groups to the new ones. It also builds a new view model, which becomes
 * the DataContext and is announced through ViewModelChanged. Each change of the model's active
 * group raises this view's ActiveChanged with the new key.
 */
namespace SelreVik.ModStation.DarkFlat.Groups
{
   /// <summary>
   /// The tabs of the modification groups; the active tab chooses the group the page shows.
   /// </summary>
   public partial class View : System.Windows.Controls.UserControl
   {
      public View()
      {
         this.InitializeComponent();
      }

      public Handlers Handler;

      public SelreVik.ModStation.Modification.Model.Groups Model
      {
         get { return this.model; }

         set
         {
            // Setting the same instance again does nothing. That avoids a double subscription and
            // an extra view model.
            if (this.model != value)
            {
               // Detaching from the replaced model first stops it from raising this view's
               // ActiveChanged afterwards.
               this.Unsubscribe(this.model);
               this.model = value;
               this.Subscribe(this.model);

               // Runs for a null model too. Whatever Factory.ViewModel returns still becomes the
               // DataContext and is announced.
               this.ViewModel = Factory.ViewModel(this.model);
            }
         }
      }

      private void Subscribe(SelreVik.ModStation.Modification.Model.Groups model)
      {
         if (model != null)
         {
            model.ActiveChanged += this.OnActiveChanged;
         }
      }

      private void Unsubscribe(SelreVik.ModStation.Modification.Model.Groups model)
      {
         if (model != null)
         {
            model.ActiveChanged -= this.OnActiveChanged;
         }
      }

      public ViewModel ViewModel
      {
         get { return this.viewModel; }

         set
         {
            this.DataContext = this.viewModel = value;

            // Raised on every set, even for null or for the same view model.
            this.ViewModelChanged?.Invoke(this, value);
         }
      }

      public event System.EventHandler<ViewModel> ViewModelChanged;

      /// <summary>
      /// The key of the active group, or null when none is active.
      /// </summary>
      public string Active
      {
         get { return this.Model?.Active?.Key; }
      }

      public event System.EventHandler<string> ActiveChanged;

      private void OnActiveChanged(object sender, SelreVik.ModStation.Modification.Model.Group e)
      {
         // Sends the key read now from Model rather than the group in e, so no active group gives
         // null.
         this.ActiveChanged?.Invoke(this, this.Active);
      }

      private SelreVik.ModStation.Modification.Model.Groups model;
      private ViewModel viewModel;
   }
}

/*
 * Rebuilds the list of modification items shown for the active client. It subscribes to the shared
 * Context views in its constructor and unsubscribes in Dispose, and it also follows the active
 * client's ModificationsUpdated event. Changing the client writes that client's Modifications into
 * the shared modifications view. Update rebuilds the list only when the configuration state is
 * Generated; any other state leaves the previous list in place.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Handler
{
   public class Selector : System.IDisposable
   {
      /// <summary>
      /// The constructor dereferences Context.View and its Configurations, Modifications, Groups
      /// and Clients views, so all of them must exist before a Selector is created.
      /// </summary>
      public Selector()
      {
         Dravaza.Application.Language.NameChanged += this.OnLanguageChanged;
         Context.View.Configurations.StateChanged += this.OnConfigurationsStateChanged;
         Context.View.Modifications.ModelChanged += this.OnModelChanged;
         Context.View.Modifications.Groups.ActiveChanged += this.OnGroupChanged;

         Context.View.Clients.ActiveChanged += this.OnClientChanged;

         // The current client is picked up here because ActiveChanged reports only later changes.
         // This assignment also sets the shared modifications model.
         this.Client = Context.View.Clients.Active;
      }

      public void Dispose()
      {
         Dravaza.Application.Language.NameChanged -= this.OnLanguageChanged;
         Context.View.Configurations.StateChanged -= this.OnConfigurationsStateChanged;
         Context.View.Modifications.ModelChanged -= this.OnModelChanged;
         Context.View.Modifications.Groups.ActiveChanged -= this.OnGroupChanged;

         Context.View.Clients.ActiveChanged -= this.OnClientChanged;
         // The active client's ModificationsUpdated handler is detached as well, since it was
         // attached outside the Context views.
         this.Unsubscribe(this.client);
      }

      /// <summary>
      /// Model and ViewModel pass straight through to the shared modifications view, and the
      /// selector keeps no copy. A model written there by other code is therefore what Update uses.
      /// </summary>
      private SelreVik.ModStation.Engine.Model.Modifications Model
      {
         get { return Context.View.Modifications.Model; }
         set { Context.View.Modifications.Model = value; }
      }

      private
         SelreVik.ModStation.DarkFlat.Modifications.Item.ViewModel ViewModel
      {
         get
         {
            return Context.View.Modifications
               .ViewModel;
         }

         set
         {
            Context.View.Modifications.ViewModel =
               value;
         }
      }

      public SelreVik.ModStation.Background.Configurations.Model.States
         State
      {
         get
         {
            return Context.View.Configurations.State;
         }
      }

      private SelreVik.ModStation.Engine.Model.Client Client
      {
         get { return this.client; }

         set
         {
            if (this.client != value)
            {
               this.Unsubscribe(this.client);
               this.client = value;
               this.Subscribe(this.client);

               // A null client sets the shared model to null, after which Update does nothing
               // until a client returns.
               this.Model = this.client?.Modifications;
            }
         }
      }

      private void Subscribe(SelreVik.ModStation.Engine.Model.Client client)
      {
         if (client != null)
         {
            client.ModificationsUpdated += this.OnModelUpdated;
         }
      }

      private void Unsubscribe(SelreVik.ModStation.Engine.Model.Client client)
      {
         if (client != null)
         {
            client.ModificationsUpdated -= this.OnModelUpdated;
         }
      }

      private SelreVik.ModStation.DarkFlat.Groups.View Groups
      {
         get
         {
            return Context.View.Modifications.Groups;
         }
      }

      private void OnConfigurationsStateChanged(object sender, SelreVik.ModStation.Background.Configurations.Model.States e)
      {
         this.Update();
      }

      private void OnClientChanged(object sender, SelreVik.ModStation.Engine.Model.Client e)
      {
         this.Client = e;
      }

      private void OnLanguageChanged(object sender, string e)
      {
         this.Update();
      }

      private void OnGroupChanged(object sender, string e)
      {
         this.Update();
      }

      private void OnModelChanged(object sender, SelreVik.ModStation.Engine.Model.Modifications e)
      {
         this.Update();
      }

      private void OnModelUpdated(object sender, SelreVik.ModStation.Engine.Model.Modifications e)
      {
         this.Update();

         // The list is rebuilt before the view's own update notification, so that notification
         // follows a current list.
         Context.View.Modifications.OnModelUpdated();
      }

      private void Update()
      {
         if (this.Model != null)
         {
            // Only the Generated configuration state leads to a rebuild.
            switch (this.State)
            {
               case SelreVik.ModStation.Background.Configurations.Model.States.Generated:
               {
                  // The list depends on the language name, the active group (null when there is no
                  // groups view) and the client, which is why changes to any of them trigger
                  // Update.
                  SelreVik.ModStation.DarkFlat.Modifications.Item.ViewModel model =
                     SelreVik.ModStation.DarkFlat.Modifications.Item.Factory.Generate
                     (
                        Dravaza.Application.Language.Name,
                        this.Groups?.Active,
                        this.Client
                     );

                  // Build receives the fresh list together with the model's current Selected
                  // value.
                  this.ViewModel = SelreVik.ModStation.DarkFlat.Modifications.Item
                     .Factory.Build(model, this.Model.Selected);

                  break;
               }
            }
         }
      }

      private SelreVik.ModStation.Engine.Model.Client client;
   }
}

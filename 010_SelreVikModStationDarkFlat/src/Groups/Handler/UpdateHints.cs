/*
 * Sets each group's hint to the localized name of the matching item in the active client's
 * configuration. Hints are recomputed when the groups view model is replaced, when the active
 * client changes, when that client's configuration changes, and when the application language
 * changes. The configuration is read through Clients.Active each time, not through the cached
 * Client field.
 */
using SelreVik.ModStation.DarkFlat.Modifications;
using SelreVik.ModStation.Engine.Model;

namespace SelreVik.ModStation.DarkFlat.Groups.Handler
{
   using Client = SelreVik.ModStation.Engine.Model.Client;

   public class UpdateHints : System.IDisposable
   {
      public void Dispose()
      {
         this.Clients = null;
         this.View = null;
      }

      public ViewModel ViewModel
      {
         get { return this.View?.ViewModel; }
      }

      public View View
      {
         get { return this.view; }

         set
         {
            if (this.view != value)
            {
               this.Unsubscribe(this.view);
               this.view = value;
               this.Subscribe(this.view);
               this.Update();
            }
         }
      }

      private void Subscribe(View view)
      {
         if (view != null)
         {
            view.ViewModelChanged += this.OnViewModelChanged;
         }
      }

      private void Unsubscribe(View view)
      {
         if (view != null)
         {
            view.ViewModelChanged -= this.OnViewModelChanged;
         }
      }

      public SelreVik.ModStation.Configuration.Model.
         Configuration
         Configuration
      {
         get
         {
            // Returns null when there is no clients view, no active client or no configuration,
            // and Update then does nothing.
            return this.Clients?.Active?.Configuration;
         }
      }

      public SelreVik.ModStation.DarkFlat.Clients.View Clients
      {
         get { return this.clients; }

         set
         {
            if (this.clients != value)
            {
               this.Unsubscribe(this.clients);
               this.clients = value;
               this.Subscribe(this.clients);

               // Client follows the active client. Its setter attaches to ConfigurationChanged and
               // recomputes the hints.
               this.Client = this.clients?.Active;
            }
         }
      }

      private void Subscribe(SelreVik.ModStation.DarkFlat.Clients.View context)
      {
         if (context != null)
         {
            context.ActiveChanged += this.OnClientChanged;
            // The static language event is attached only while a clients view is set and is
            // detached when that view is replaced or cleared. Dispose therefore also releases this
            // static subscription, which would otherwise keep the handler alive.
            Dravaza.Application.Language.NameChanged += this.OnLanguageChanged;
         }
      }

      private void Unsubscribe(SelreVik.ModStation.DarkFlat.Clients.View context)
      {
         if (context != null)
         {
            Dravaza.Application.Language.NameChanged -= this.OnLanguageChanged;
            context.ActiveChanged -= this.OnClientChanged;
         }
      }

      public Client Client
      {
         get { return this.client; }

         protected set
         {
            if (this.client != value)
            {
               // Detaching from the previous client stops its configuration changes from rewriting
               // hints for the new one.
               this.Unsubscribe(this.client);
               this.client = value;
               this.Subscribe(this.client);

               this.Update();
            }
         }
      }

      private void Subscribe(Client client)
      {
         if (client != null)
         {
            client.ConfigurationChanged += this.OnConfigurationChanged;
         }
      }

      private void Unsubscribe(Client client)
      {
         if (client != null)
         {
            client.ConfigurationChanged -= this.OnConfigurationChanged;
         }
      }

      private void OnLanguageChanged(object sender, string e)
      {
         this.Update();
      }

      private void OnClientChanged(object sender, SelreVik.ModStation.Engine.Model.Client e)
      {
         this.Client = e;
      }

      private void OnConfigurationChanged
         (object sender, Configuration.Model.Configuration e)
      {
         this.Update();
      }

      private void OnViewModelChanged(object sender, ViewModel e)
      {
         this.Update();
      }

      private void Update()
      {
         // Without a configuration or a view model, existing hints are left as they are, not
         // cleared.
         if (this.Configuration != null && this.ViewModel != null)
         {
            string language = Dravaza.Application.Language.Name;

            // Null entries in the view model are skipped.
            foreach (Group.ViewModel view in this.ViewModel)
            {
               if (view != null)
               {
                  // Items are matched by group key. If no item is found, the hint becomes null and
                  // any earlier hint is removed.
                  Configuration.Model.Item item =
                     this.Configuration.Find(view.Key);

                  view.Hint = item?.LocalizedName;
               }
            }
         }
      }

      private View view;
      private DarkFlat.Clients.View clients;
      private Client client;
   }
}

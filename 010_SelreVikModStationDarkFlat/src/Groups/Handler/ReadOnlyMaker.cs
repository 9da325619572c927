/*
 * Keeps the groups view model's IsEnabled and the modifications view's IsFrozen in step with the
 * background modification state and the active client. It listens to four sources: the groups view
 * (ViewModelChanged), the modifications view (StateChanged), the clients view (ActiveChanged) and
 * the active client's modifications container (ContainerChanged). Each event ends in Update. Every
 * source property follows one pattern: detach from the old value, store the new one, attach to it,
 * then recompute.
 */
namespace SelreVik.ModStation.DarkFlat.Groups.Handler
{
   public class ReadOnlyMaker : System.IDisposable
   {
      public void Dispose()
      {
         // Clearing Clients also clears Client through its setter, which detaches the container
         // handler. Clearing View and Modifications detaches ViewModelChanged and StateChanged.
         this.Clients = null;
         this.View = null;
         this.Modifications = null;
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
            // Reassigning the same view does nothing, so a handler is never attached twice.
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

      public SelreVik.ModStation.DarkFlat.Modifications.View Modifications
      {
         get { return this.modifications; }

         set
         {
            if (this.modifications != value)
            {
               this.Unsubscribe(this.modifications);
               this.modifications = value;
               this.Subscribe(this.modifications);
               this.Update();
            }
         }
      }

      private void Subscribe(SelreVik.ModStation.DarkFlat.Modifications.View modifications)
      {
         if (modifications != null)
         {
            modifications.StateChanged += this.OnModificationsStateChanged;
         }
      }

      private void Unsubscribe(SelreVik.ModStation.DarkFlat.Modifications.View modifications)
      {
         if (modifications != null)
         {
            modifications.StateChanged -= this.OnModificationsStateChanged;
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

               // Client follows the clients view's active client. If the new clients view has the
               // same active client, the Client setter returns early and no Update runs on this
               // path.
               this.Client = this.clients?.Active;
            }
         }
      }

      private void Subscribe(SelreVik.ModStation.DarkFlat.Clients.View context)
      {
         if (context != null)
         {
            context.ActiveChanged += this.OnClientChanged;
         }
      }

      private void Unsubscribe(SelreVik.ModStation.DarkFlat.Clients.View context)
      {
         if (context != null)
         {
            context.ActiveChanged -= this.OnClientChanged;
         }
      }

      public SelreVik.ModStation.Engine.Model.Client Client
      {
         get { return this.client; }

         // The protected setter keeps outside callers from choosing the client. It is driven by
         // Clients and by ActiveChanged.
         protected set
         {
            if (this.client != value)
            {
               this.Unsubscribe(this.client);
               this.client = value;
               this.Subscribe(this.client);

               this.Update();
            }
         }
      }

      private void Subscribe(SelreVik.ModStation.Engine.Model.Client client)
      {
         // A client whose Modifications is null is still stored, but no container event is
         // attached for it.
         if (client != null && client.Modifications != null)
         {
            client.Modifications.ContainerChanged += this.OnModificationsChanged;
         }
      }

      private void Unsubscribe(SelreVik.ModStation.Engine.Model.Client client)
      {
         if (client != null && client.Modifications != null)
         {
            client.Modifications.ContainerChanged -= this.OnModificationsChanged;
         }
      }

      private void OnClientChanged(object sender, SelreVik.ModStation.Engine.Model.Client e)
      {
         this.Client = e;
      }

      private void OnModificationsChanged()
      {
         this.Update();
      }

      private void OnModificationsStateChanged(object sender, SelreVik.ModStation.Background.Modifications.Model.States e)
      {
         this.Update();
      }

      private void OnViewModelChanged(object sender, ViewModel e)
      {
         this.Update();
      }

      private void Update()
      {
         // If any of the three is missing, IsEnabled and IsFrozen keep whatever values they last
         // had.
         if (this.Modifications != null && this.Client != null && this.ViewModel != null)
         {
            // Any state outside EnabledStates counts as in progress. For example, Unknown is not
            // in the set, so isInprogress is true.
            bool isInprogress = !this.EnabledStates.Contains(this.Modifications.State);
            // A client without a configuration disables the groups whatever the state. The freeze
            // flag, however, depends on the state alone.
            bool isModified = this.Client.Configuration != null;

            // With a configuration and state Unmodified, IsEnabled is true and IsFrozen is false.
            // With state Unknown, IsEnabled is false and IsFrozen is true.
            this.ViewModel.IsEnabled = isModified && !isInprogress;

            this.Modifications.IsFrozen = isInprogress;
         }
      }

      /// <summary>
      /// This is a public, mutable set. Changes to it take effect only at the next Update and do
      /// not trigger one.
      /// </summary>
      public System.Collections.Generic.HashSet<SelreVik.ModStation.Background.Modifications.Model.States> EnabledStates =
         new System.Collections.Generic.HashSet<Background.Modifications.Model.States>
         (
            new[]
            {
               Background.Modifications.Model.States.Modified,
               Background.Modifications.Model.States.Unmodified,
            }
         );
      private View view;
      private DarkFlat.Modifications.View modifications;
      private DarkFlat.Clients.View clients;
      private Engine.Model.Client client;
   }
}

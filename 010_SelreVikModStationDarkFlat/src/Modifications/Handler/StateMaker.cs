/*
 * Recomputes the modification state and install metrics of a modifications view whenever its model
 * changes or is updated, then writes both back to that view. The view is the only state this
 * handler holds. Model, Names, State and Metrics all read through it.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Handler
{
   public class StateMaker : System.IDisposable
   {
      public void Dispose()
      {
         this.View = null;
      }

      public View View
      {
         get { return this.view; }

         set
         {
            if (this.view != value)
            {
               // Order matters: detach the old view, swap, attach the new one, then compute at
               // once. The new view then shows a current state without waiting for an event; a
               // null view (detached) has none.
               this.Unsubscribe(this.view);
               this.view = value;
               this.Subscribe(this.view);
               if (this.view != null)
                  this.Update();
            }
         }
      }

      private void Subscribe(View modifications)
      {
         if (modifications != null)
         {
            // Both the replacement event and the in-place update event lead to the same
            // recomputation.
            modifications.ModelChanged += this.OnModificationsChanged;
            modifications.ModelUpdated += this.OnModificationsChanged;
         }
      }

      private void Unsubscribe(View modifications)
      {
         if (modifications != null)
         {
            modifications.ModelUpdated -= this.OnModificationsChanged;
            modifications.ModelChanged -= this.OnModificationsChanged;
         }
      }

      public SelreVik.ModStation.Engine.Model.Modifications Model
      {
         // Model, Names, State and Metrics dereference View without a check, so they may only be
         // used while a view is set.
         get { return this.View.Model; }
      }

      public SelreVik.Model.HashCodeRules HashCodeRules
      {
         get
         {
            // The hash rules come from the model's client, while Names come from the view's
            // client.
            return this.Model?.Client?.Configuration?.HashCodeRules;
         }
      }

      public System.Collections.Generic.HashSet<string> Names
      {
         get { return this.View.Client?.Configuration?.Names; }
      }

      public SelreVik.ModStation.Background.Modifications.Model.States State
      {
         get { return this.View.State; }

         set
         {
            this.View.State = value;
         }
      }

      public SelreVik.ModStation.Modification.Install.Model Metrics
      {
         get { return this.View.Metrics; }

         set
         {
            this.View.Metrics = value;
         }
      }

      private void OnModificationsChanged(object sender, SelreVik.ModStation.Engine.Model.Modifications e)
      {
         this.Update();
      }

      private void Update()
      {
         // Recomputation happens only while the state is Unknown, Unmodified or Modified. Any
         // other state set on the view is left untouched until it returns to one of these three.
         switch (this.State)
         {
            case SelreVik.ModStation.Background.Modifications.Model.States.Unknown:
            case SelreVik.ModStation.Background.Modifications.Model.States.Unmodified:
            case SelreVik.ModStation.Background.Modifications.Model.States.Modified:
            {
               SelreVik.ModStation.Background.Modifications.Model.States state =
                  SelreVik.ModStation.DarkFlat.Modifications.Factory.State
                  (
                     this.Model,
                     this.Names,
                     this.HashCodeRules,
                     out SelreVik.ModStation.Modification.Install.Model model
                  );

               // The metrics are written before the state.
               this.Metrics = model;
               this.State = state;

               break;
            }
         }
      }

      public bool IsReadOnly
      {
         get
         {
            // When a view is set but has no model, the view counts as read-only.
            return this.Model?.IsReadOnly ?? true;
         }
      }

      private View view;
   }
}

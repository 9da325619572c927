/*
 * Builds the fixed default list of modification groups and wraps a groups model in a view model.
 * It also wires the two group handlers to the shared Context views and fills in a view's model
 * when none is set. Handler reads Context.View when it is called, so the context views must exist
 * by then. Build only assigns a model to a view that has none, so a model set earlier is kept.
 */
namespace SelreVik.ModStation.DarkFlat.Groups
{
   public static class Factory
   {
      public static SelreVik.ModStation.Modification.Model.Groups
         Model()
      {
         // Seven groups are created in a fixed order, and only Crosshair gets true as its second
         // argument. A new list is built on each call, so callers never share one instance.
         SelreVik.ModStation.Modification.Model.Groups model =
            new SelreVik.ModStation.Modification.Model.Groups
            {
               new SelreVik.ModStation.Modification.Model.Group
                  ("Crosshair", true),
               new SelreVik.ModStation.Modification.Model.Group
                  ("HudLib", false),
               new SelreVik.ModStation.Modification.Model.Group
                  ("ShipIcons", false),
               new SelreVik.ModStation.Modification.Model.Group
                  ("ShipShell", false),
               new SelreVik.ModStation.Modification.Model.Group
                  ("UI", false),
               new SelreVik.ModStation.Modification.Model.Group
                  ("Port", false),
               new SelreVik.ModStation.Modification.Model.Group
                  ("Other", false)
            };

         return model;
      }

      public static
         SelreVik.ModStation.DarkFlat.Groups.ViewModel
         ViewModel
         (SelreVik.ModStation.Modification.Model.Groups model = null)
      {
         // A null or omitted model yields null rather than an empty view model, so callers must
         // check the result.
         return model == null ?
            null :
            new SelreVik.ModStation.DarkFlat.Groups.ViewModel
            {
               Model = model
            };
      }

      public static Handlers Handler()
      {
         // The initializer sets View, then Modifications, then Clients, and each setter subscribes
         // and recomputes at once. The handlers therefore reflect the current context as soon as
         // they are built.
         return new Handlers
         {
            ReadOnlyMaker = new
               SelreVik.ModStation.DarkFlat.Groups.Handler.
                  ReadOnlyMaker
                  {
                     View = Context.View.Modifications.Groups,
                     Modifications = Context.View.Modifications,
                     Clients = Context.View.Clients
                  },

            UpdateHints = new
               SelreVik.ModStation.DarkFlat.Groups.Handler.
                  UpdateHints
                  {
                     View = Context.View.Modifications.Groups,
                     Clients = Context.View.Clients
                  }
         };
      }

      public static View Build(View view)
      {
         // A null view is returned unchanged.
         if (view != null && view.Model == null)
         {
            view.Model = Factory.Model();
         }

         return view;
      }
   }
}

/*
 * Creates the menu view model with three fixed item lists: an empty one, a normal one (clients,
 * modifications, settings) and a downloading one (diagnosis). It also creates the menu handlers.
 * Build fills in a view model only when the view has none. Each call builds new model instances,
 * so views never share item lists.
 */
namespace SelreVik.ModStation.DarkFlat.Menu
{
   public static class Factory
   {
      public static ViewModel ViewModel()
      {
         return new ViewModel()
         {
            Empty = Model.Empty(),
            Normal = Model.Normal(),
            Downloading = Model.Downloading()
         };
      }

      public static Handlers Handler()
      {
         return new Handlers
         {
            ItemProcessor = new Handler.ItemProcessor()
         };
      }

      public static View Build(View view)
      {
         // An existing view model is kept, and a null view is returned as is.
         if (view != null && view.ViewModel == null)
         {
            view.ViewModel = Factory.ViewModel();
         }

         return view;
      }

      /// <summary>
      /// Inside Factory, this nested class hides the Menu.Model type, so the methods name that type
      /// in full.
      /// </summary>
      public static class Model
      {
         public static
            SelreVik.ModStation.DarkFlat.Menu.Model
            Empty()
         {
            // Returns a model with no items.
            return new SelreVik.ModStation.DarkFlat.Menu.Model();
         }

         public static
            SelreVik.ModStation.DarkFlat.Menu.Model
            Normal()
         {
            return new SelreVik.ModStation.DarkFlat.Menu.Model()
            {
               new SelreVik.ModStation.DarkFlat.Menu.Item.Model()
               {
                  Name = "Menu.Item.Clients"
               },

               new SelreVik.ModStation.DarkFlat.Menu.Item.Model()
               {
                  Name = "Menu.Item.Modifications"
               },

               new SelreVik.ModStation.DarkFlat.Menu.Item.Model()
               {
                  Name = "Menu.Item.Settings"
               }
            };
         }

         public static
            SelreVik.ModStation.DarkFlat.Menu.Model
            Downloading()
         {
            // The downloading list offers only the diagnosis item.
            return new SelreVik.ModStation.DarkFlat.Menu.Model()
            {
               new SelreVik.ModStation.DarkFlat.Menu.Item.Model()
               {
                  Name = "Menu.Item.Diagnosis"
               }
            };
         }
      }
   }
}

/*
 * Creates status models and view models. Build gives a view a new Model only when it has none, and
 * returns the same view, so a null view comes back as null.
 */
using SelreVik.ModStation.Background;

namespace SelreVik.ModStation.DarkFlat.Modifications.Status
{
   public static class Factory
   {
      public static Model Model()
      {
         return new Model();
      }

      public static ViewModel ViewModel(Model model, Background.Model downloadProgress)
      {
         return new ViewModel(model, downloadProgress);
      }

      public static View Build(View view)
      {
         if (view != null && view.Model == null)
         {
            view.Model = Model();
         }

         return view;
      }
   }
}

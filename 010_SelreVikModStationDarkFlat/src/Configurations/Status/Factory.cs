/*
 * Creates status models and view models. Build fills in a view's model only when it has none, so
 * an existing model survives repeated builds; a null view is returned unchanged.
 */
using Background = SelreVik.ModStation.Background;
using States = SelreVik.ModStation.Background.Configurations.Model.States;

namespace SelreVik.ModStation.DarkFlat.Configurations.Status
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
            if ((view != null) && (view.Model == null))
            {
                view.Model = Model();
            }
            return view;
        }
    }
}

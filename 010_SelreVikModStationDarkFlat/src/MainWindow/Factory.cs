/*
 * Creates the main window view around the given window model, then fills in its language list and
 * menu.
 */
namespace SelreVik.ModStation.DarkFlat.MainWindow
{
    public static class Factory
    {
        public static View View(Dravaza.Application.Model.Window model)
        {
            var view = new View
            {
                Model = model,
            };

            Languages.Factory.Build(view.Languages);
            Menu.Factory.Build(view.Menu);
            return view;
        }
    }
}

/*
 * Wraps a menu item model in a new view model.
 */
namespace SelreVik.ModStation.DarkFlat.Menu.Item
{
    public static class Factory
    {
        public static ViewModel ViewModel(Model model)
        {
            return new ViewModel { Model = model };
        }
    }
}

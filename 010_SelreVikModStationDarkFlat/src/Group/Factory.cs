
/*
 * Wraps a modification group model in the image-item view model used to display it.
 */
namespace SelreVik.ModStation.DarkFlat.Group
{
    using Model = SelreVik.ModStation.Modification.Model.Group;

    public static class Factory
    {
        public static ViewModel ViewModel(Model model)
        {
            return new ViewModel(model);
        }
    }
}

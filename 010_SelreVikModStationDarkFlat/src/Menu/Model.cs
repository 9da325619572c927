namespace SelreVik.ModStation.DarkFlat.Menu
{
    /// <summary>
    /// The items of one menu; at most one of them is active.
    /// </summary>
    public class Model : Dravaza.Control.Model.ImageItems<Item.Model>
    {
    }
}

/*
 * Menu item resource keys, held as string constants and grouped under the Normal and Downloading
 * classes.
 */
namespace SelreVik.ModStation.DarkFlat.Menu
{
    public static class Normal
    {
        public const string Clients = "Menu.Item.Clients";
        public const string Modifications = "Menu.Item.Modifications";
        public const string Settings = "Menu.Item.Settings";
    }

    public static class Downloading
    {
        public const string Diagnosis = "Menu.Item.Diagnosis";
    }
}

/*
 * Holds one shared instance of each menu selection command, created when the class is first used,
 * so every caller gets the same command object.
 */
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat
{
    public static class Commands
    {
        public static ICommand SelectItem { get; } = new Menu.Command.SelectItem();
        public static ICommand SelectClientsItem { get; } = new Menu.Command.SelectClientsItem();
        public static ICommand SelectModificationsItem { get; } = new Menu.Command.SelectModificationsItem();
        public static ICommand SelectSettingsItem { get; } = new Menu.Command.SelectSettingsItem();
        public static ICommand SelectDiagnosisItem { get; } = new Menu.Command.SelectDiagnosisItem();
    }
}

/*
 * Exposes each modification command as one static ICommand instance. The instance is created once,
 * so every binding to a given property shares the same command object.
 */
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat.Modifications
{
    public static class Commands
    {
        public static ICommand InstallModifications { get; } = new Command.Install();

        public static ICommand UninstallModifications { get; } = new Command.Uninstall();

        public static ICommand SelectModifications { get; } = new Command.Select();

        public static ICommand DeselectModifications { get; } = new Command.Deselect();

        public static ICommand CopyModificationsToClipboard { get; } = new Command.CopyToClipboard();

        public static ICommand ContinueModifications { get; } = new Command.Continue();
    }
}

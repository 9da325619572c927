/*
 * Static readonly fields create one shared instance of each command per application domain, so
 * every binding that refers to these fields uses the same objects.
 */
namespace Dravaza.Application
{
    /// <summary>
    /// The shell's routed commands.
    /// </summary>
    public static class Commands
    {
        public static readonly Command.MinimizeWindowCommand MinimizeWindowCommand = new Command.MinimizeWindowCommand();
        /// <summary>
        /// The field is named MaximizeOrRestoreWindowCommand, but its type is
        /// MaximizeWindowCommand. Bindings must use the field name.
        /// </summary>
        public static readonly Command.MaximizeWindowCommand MaximizeOrRestoreWindowCommand = new Command.MaximizeWindowCommand();
        public static readonly Command.ChangeLanguageCommand ChangeLanguageCommand = new Command.ChangeLanguageCommand();
        public static readonly Command.OKCommand OK = new Command.OKCommand();
        public static readonly Command.CancelCommand Cancel = new Command.CancelCommand();
        public static readonly Command.TryAgainCommand TryAgain = new Command.TryAgainCommand();
        public static readonly Command.UpgradeCommand Upgrade = new Command.UpgradeCommand();
        public static readonly Command.DownloadUpgradeCommand DownloadUpgrade = new Command.DownloadUpgradeCommand();
    }
}

/*
 * Holds one shared instance of each command, so that bindings, callers and Sender all refer to the
 * same objects.
 */
using System.Windows.Input;

using Dravaza.CAT.Command;

namespace Dravaza.CAT
{
    public static class Commands
    {
        /// <summary>
        /// Static initializers run once, so each property returns the same command instance on
        /// every read.
        /// </summary>
        public static ICommand SendLog { get; } = new SendLogCommand();
        public static ICommand SendError { get; } = new SendErrorCommand();
        public static ICommand LogWasSent { get; } = new LogWasSentCommand();
    }
}

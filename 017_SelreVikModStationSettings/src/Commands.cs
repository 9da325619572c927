using System;
using System.Windows;
using System.Windows.Input;

namespace SelreVik.ModStation.Settings
{
    /// <summary>
    /// The settings part's commands: the menu item choice and the trace route start, both bound by
    /// the handlers of Menu and TraceRoute.
    /// </summary>
    public static class Commands
    {
        public static RoutedCommand SelectItem { get; } = new RoutedCommand("Settings.SelectItem", typeof(Window));
        public static RoutedCommand Trace { get; } = new RoutedCommand("Settings.Trace", typeof(Window));

        /// <summary>
        /// Shows the first page of the menu; the views and their handlers must exist.
        /// </summary>
        public static void Initialize()
        {
            Menu.Context.View.Select(Menu.Factory.Information);
        }

        public static class Argument
        {
            public const string TraceRoute = "/TRACEROUTE";

            /// <summary>
            /// Null or any other argument shows the first page; /TRACEROUTE opens the TraceRoute page
            /// and starts the trace.
            /// </summary>
            public static void Process(string argument)
            {
                if (string.Equals(argument, TraceRoute, StringComparison.OrdinalIgnoreCase))
                {
                    Menu.Context.View.Select(Menu.Factory.TraceRoute);
                    Trace.Execute(null, Settings.TraceRoute.Context.View);
                }
                else
                    Initialize();
            }
        }
    }
}

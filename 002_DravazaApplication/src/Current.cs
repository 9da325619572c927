using System;
using System.Diagnostics;
using System.Windows;

namespace Dravaza.Application
{
    /// <summary>
    /// The running application: its id, assembly, settings file, main window, message box and
    /// upgrade. Holds no field of a WPF type, so its plain members work without WPF.
    /// </summary>
    public static class Current
    {
        static Handler.Handlers handlers;

        public static Guid Id { get; private set; }
        public static Model.AssemblyInfo AssemblyInfo { get; private set; }
        public static Dravaza.Model.Executable Executable { get; private set; }
        public static AssemblyFileNameWithOtherExtension Configuration { get; private set; }
        public static Model.MainWindow MainWindow { get; private set; }
        public static Model.MessageBox MessageBox { get; private set; }
        public static Model.Upgrade Upgrade { get; } = new Model.Upgrade();

        /// <summary>
        /// True until the root index says otherwise.
        /// </summary>
        public static bool Available { get; set; } = true;

        /// <summary>
        /// Started by the program after it has closed (e.g. the upgrade installer).
        /// </summary>
        public static ProcessStartInfo RunOnClose { get; set; }

        /// <summary>
        /// The WPF application's Exit.
        /// </summary>
        public static event ExitEventHandler Exit
        {
            add { System.Windows.Application.Current.Exit += value; }
            remove { System.Windows.Application.Current.Exit -= value; }
        }

        /// <summary>
        /// The settings file and the log are kept in dataPath. The shell (main window, message box,
        /// texts, handlers) is set up last, as it needs WPF.
        /// </summary>
        public static void Initialize(Guid id, Model.AssemblyInfo info, string dataPath)
        {
            Id = id;
            AssemblyInfo = info;
            Executable = Dravaza.Factory.Executable.Generate(info.Assembly);
            Configuration = new AssemblyFileNameWithOtherExtension(".config", dataPath);
            Logging.Stream.Path = new AssemblyFileNameWithOtherExtension(".log", dataPath).Path;
            InitializeShell();
        }

        static void InitializeShell()
        {
            MainWindow = new Model.MainWindow();
            MessageBox = new Model.MessageBox();
            Resources.Lookup = key => System.Windows.Application.Current?.Resources[key] as string;
            handlers = new Handler.Handlers();
        }

        public static void Uninitialize()
        {
            handlers.ApplicationClosing.Dispose();
            handlers.LanguageChanged.Dispose();
        }

        /// <summary>
        /// Keeps info to run once closed (a later close without one keeps the earlier) and shuts
        /// the application down.
        /// </summary>
        public static void RunAndClose(ProcessStartInfo info)
        {
            RunOnClose = info ?? RunOnClose;
            System.Windows.Application.Current.Shutdown();
        }
    }
}

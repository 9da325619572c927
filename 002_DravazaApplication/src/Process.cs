using System;
using System.Linq;
using System.Runtime.InteropServices;

namespace Dravaza.Application
{
    /// <summary>
    /// Finds, brings to front, ends and starts processes.
    /// </summary>
    public static class Process
    {
        const int SW_RESTORE = 9;

        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        /// <summary>
        /// Another running copy of this program.
        /// </summary>
        public static bool IsRunning(out System.Diagnostics.Process process)
        {
            var current = System.Diagnostics.Process.GetCurrentProcess();
            process = System.Diagnostics.Process.GetProcessesByName(current.ProcessName).FirstOrDefault(item => item.Id != current.Id);
            return process != null;
        }

        /// <summary>
        /// A running process started from one of the executables (compared by full path).
        /// </summary>
        public static bool IsRunning(Dravaza.Model.Executables executables, out System.Diagnostics.Process process)
        {
            process = executables
                .SelectMany(executable => System.Diagnostics.Process.GetProcessesByName(System.IO.Path.GetFileNameWithoutExtension(executable.FileName))
                    .Where(item => string.Equals(Dravaza.Factory.Path.Normalize(item.MainModule.FileName), Dravaza.Factory.Path.Normalize(executable.FullPath), StringComparison.OrdinalIgnoreCase)))
                .FirstOrDefault();
            return process != null;
        }

        /// <summary>
        /// Restores the process's main window if minimised and brings it to the front.
        /// </summary>
        public static void SwitchTo(System.Diagnostics.Process process)
        {
            IntPtr window = process.MainWindowHandle;

            if (IsIconic(window))
                ShowWindow(window, SW_RESTORE);

            SetForegroundWindow(window);
        }

        public static void Kill(System.Diagnostics.Process process)
        {
            process.Kill();
            process.WaitForExit();
        }

        public static void Run(System.Diagnostics.ProcessStartInfo info)
        {
            if (info != null)
                System.Diagnostics.Process.Start(info);
        }

        public static void Run(string path, string arguments)
        {
            System.Diagnostics.Process.Start(path, arguments);
        }
    }
}

/*
 * Handles the Play command for the active client of Model. If a process matching one of the
 * client's executables is already running, a non-empty argument string leads to the subclass's
 * RestartClient, while no arguments simply brings that process forward. If no matching process is
 * running, the client's runner is started with the arguments. A successful start or switch shuts
 * this application down, and IsClientAlreadyRunning blocks further Play commands from then on.
 * Every failure is logged, clears the flag and is swallowed.
 */
namespace SelreVik.ModStation.Engine.Handler.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Windows;
    using System.Windows.Input;
    using Dravaza.Application.Handler;
    using Logger = Dravaza.Logger;

    public abstract class RunClient: MessageBoxHandler
    {
        #region abstract

        /// <summary>
        /// Called only when a matching process is running and the arguments are non-empty; the
        /// subclass decides how the running process is replaced.
        /// </summary>
        protected abstract void RestartClient(System.Diagnostics.Process process, SelreVik.ModStation.Engine.Model.Client client, string arguments);

        #endregion

        public RunClient()
        {
            this.Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.Play, this.OnRunClient)
            };
        }

        public override void Dispose()
        {
            this.Model = null;
            base.Dispose();
        }

        public SelreVik.ModStation.Engine.Model.Clients Model { get; set; }

        private SelreVik.ModStation.Engine.Model.Client Client
        {
            get { return this.Model?.Active; }
        }

        private void OnRunClient(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                // A parameter that is not a string gives null, which takes the same paths as an
                // empty string.
                string arguments = e.Parameter as string;
                var client = this.Client;
                // The flag stops a second start or switch from firing while the first one is
                // already shutting the application down; a missing active client does nothing.
                if (!IsClientAlreadyRunning && client != null)
                {
                    System.Diagnostics.Process process;
                    if (Dravaza.Application.Process.IsRunning(client.Executables, out process))
                    {
                        if (!string.IsNullOrEmpty(arguments))
                        {
                            this.RestartClient(process, client, arguments);
                        }
                        else
                        {
                            this.SwitchToClient(process);
                        }
                    }
                    else
                    {
                        this.StartClient(client, arguments);
                    }
                }
            }
            catch(Exception exception)
            {
                Logger.Log(new ApplicationException("RunClient failed", exception));
            }
        }

        protected void StartClient(SelreVik.ModStation.Engine.Model.Client client, string arguments = null)
        {
            try
            {
                // Set before the process is started, so a Play command arriving during the start
                // is already rejected.
                IsClientAlreadyRunning = true;
                var path = client.Runner.FullPath;
                Logger.Log("Run: " + path);
                // The working directory is the runner's own folder, so relative paths inside the
                // client resolve against its install location.
                var process = new System.Diagnostics.Process
                {
                    StartInfo = new ProcessStartInfo
                    {
                        FileName = path,
                        WorkingDirectory = Path.GetDirectoryName(path),
                        Arguments = arguments
                    }
                };
                if (process.Start())
                {
                    // Shuts down only when Start reports that a new process was started.
                    Application.Current?.Shutdown();
                }
                else
                {
                    // Nothing started, so a later Play may try again.
                    IsClientAlreadyRunning = false;
                }
            }
            catch(Exception exception)
            {
                // Reset so a later Play can try again after a failed start.
                IsClientAlreadyRunning = false;
                Logger.Log(new ApplicationException("StartClient failed", exception));
            }
        }

        protected void SwitchToClient(System.Diagnostics.Process process)
        {
            try
            {
                // Set before switching for the same reason as in StartClient, and cleared again on
                // failure.
                IsClientAlreadyRunning = true;
                Logger.Log("Switch to '" + process.ProcessName + "'");
                Dravaza.Application.Process.SwitchTo(process);
                Application.Current?.Shutdown();
            }
            catch(Exception exception)
            {
                IsClientAlreadyRunning = false;
                Logger.Log(new ApplicationException("SwitchToClient failed", exception));
            }
        }

        /// <summary>
        /// Protected, so subclasses running RestartClient can set it by the same rule.
        /// </summary>
        protected bool IsClientAlreadyRunning = false;
    }
}

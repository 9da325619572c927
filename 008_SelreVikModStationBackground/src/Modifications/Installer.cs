/*
 * Installs a client's modifications in the background and reports the outcome through a status
 * model and a progress model. Run stores the client and status, then starts the base worker.
 * OnWork resets the progress and subscribes to its cancel flag, so the UI can stop the worker. It
 * then calls Install. Install takes a backup and runs the generated install transactions through
 * the base Execute, which locks the cache. It then applies the result, or restores the backup on
 * any failure. OnCompleted unsubscribes, records the modification to blame (or the denied path),
 * and maps the outcome to a state.
 */
namespace SelreVik.ModStation.Background.Modifications
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;

    using Dravaza;
    using Exception = System.Exception;
    using ModStation = global::SelreVik.ModStation;
    using static Dravaza.Logger;

    using ModStation.Engine.Factory.Model;
    using ModStation.Engine.Model;
    using ModStation.Engine.Storage;

    using Client = ModStation.Engine.Model.Client;

    using ModStation.Modification;

    /// <summary>
    /// Installer.
    /// </summary>
    public class Installer : Downloader
    {
        /// <summary>
        /// The actual versions.
        /// </summary>
        protected HashSet<string> ActualVersions;

        /// <summary>
        /// The client.
        /// </summary>
        protected Client Client;

        /// <summary>
        /// The status.
        /// </summary>
        protected Model Status;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelreVik.ModStation.Background.Modifications.Installer"/> class.
        /// </summary>
        public Installer() : base("Modifications.Installer")
        {
        }

        /// <summary>
        /// Run the specified client, actualVersions, status and model.
        /// </summary>
        /// <param name="client">Client.</param>
        /// <param name="actualVersions">Actual versions.</param>
        /// <param name="status">Status.</param>
        /// <param name="model">Model.</param>
        public void Run(Client client,
                        HashSet<string> actualVersions,
                        Model status,
                        ModStation.Background.Model model)
        {
            // These fields are set before the base Run starts the worker, since OnWork and Install
            // read Client and Status.
            this.Client = client;
            this.ActualVersions = actualVersions;
            this.Status = status;
            this.Run(model);

            return;
        }

        /// <summary>
        /// Raises the is cancelled changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="isCancelled">Is cancelled.</param>
        private void OnIsCancelledChanged(object sender, bool isCancelled)
        {
            // Only a change to true cancels the worker; setting the flag back to false has no
            // effect.
            if (isCancelled)
            {
                this.Cancel();
            }

            return;
        }

        /// <summary>
        /// Raises the work event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            // Clear resets the cancel flag, error, name, path and both counters on the shared
            // progress model. The handler stays attached until OnCompleted removes it.
            this.Model.Clear();
            this.Model.IsCancelledChanged += this.OnIsCancelledChanged;

            // Clears the name from an earlier run while the new install is in progress.
            this.Status.CorruptedModification = null;
            this.Status.State = ModStation.Background.Modifications.Model.States.Installing;

            using (new Buffered())
            {
                // Install catches its own exceptions and returns false, so e.Result only carries
                // success.
                e.Result = this.Install();
                e.Cancel = this.IsCancelled;
            }

            return;
        }

        /// <summary>
        /// Raises the completed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            this.Model.IsCancelledChanged -= this.OnIsCancelledChanged;

            // This is set before State, so StateChanged listeners can already read the name.
            this.Status.CorruptedModification = this.CorruptedModification(this.Model);
            this.Status.State = this.State(e);

            return;
        }

        /// <summary>
        /// Install this instance.
        /// </summary>
        private bool Install()
        {
            var result = false;

            try
            {
                // The backup is taken before any transaction runs, so Restore has something to
                // return to if a later step fails.
                this.Backup();
                {
                    using (var webClient = new WebClient())
                    {
                        this.Register(() => webClient.CancelAsync());
                        var transactions = ModStation.Engine.Factory.Model.Install.Transactions.Generate(this.Client, webClient, this.Cancellation.Token);
                        // Execute throws on the first failed or cancelled transaction, which skips
                        // Apply and goes to the catch.
                        this.Execute(transactions);
                    }

                    this.Apply();
                }
                result = true;
            }
            catch (Exception exception)
            {
                // AccessDenied is kept unwrapped, so State and CorruptedModification can test its
                // type and read its Path. Any other error is wrapped with Model.Path, the path of
                // the last transaction started.
                if (exception is AccessDenied)
                {
                    this.Model.Error = exception;
                }
                else
                {
                    this.Model.Error = new global::SelreVik.ModStation.Modification.CannotInstall(this.Model.Path, exception);
                }

                Log(this.Model.Error);
                // Restore runs after logging; it catches its own errors, so Install still returns
                // false.
                this.Restore();

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Backup this instance.
        /// </summary>
        private void Backup()
        {
            ModStation.Engine.Storage.Modifications.Backup(this.Client);

            return;
        }

        /// <summary>
        /// Restore this instance.
        /// </summary>
        private void Restore()
        {
            try
            {
                // Drops the partly written cache file, then makes sure the cache lock is released.
                ModStation.Configuration.Storage.Raw.Storage.Cache.File.Remove(this.Model.Path);
                ModStation.Configuration.Storage.Raw.Storage.Cache.Locker.Unlock();
                // Puts back the client's modifications from the copy made in Backup.
                ModStation.Engine.Storage.Modifications.Restore(this.Client);
            }
            catch (Exception exception)
            {
                // A restore failure is only logged; the null-conditional chain logs a null path
                // when the client or its extensions are missing.
                Log((new CannotRestore(this.Client?.Extensions?.FullPath, exception)));
            }

            return;
        }

        /// <summary>
        /// Apply this instance.
        /// </summary>
        private void Apply()
        {
            // The engine storage is applied first, then the selected modifications are updated for
            // the same client.
            ModStation.Engine.Storage.Modifications.Apply(this.Client);
            ModStation.Engine.Factory.Model.Modifications.Selected.Apply(this.Client);

            return;
        }

        /// <summary>
        /// Gets the state of the completed work.
        /// </summary>
        /// <param name="e">E.</param>
        private Model.States State(RunWorkerCompletedEventArgs e)
        {
            // AccessDenied is checked before cancel. A user cancel is checked next, ahead of the
            // error, because Install wrapped CancelledByUser in CannotInstall.
            if (this.Model.Error is AccessDenied)
            {
                return ModStation.Background.Modifications.Model.States.AccessDenied;
            }

            if (e.Cancelled || this.Model.IsCancelledByUser)
            {
                return ModStation.Background.Modifications.Model.States.CancelledByUser;
            }

            if (this.Model.IsInternetError)
            {
                return ModStation.Background.Modifications.Model.States.InternetError;
            }

            // Any other failure ends as Corrupted, and CorruptedModification names the
            // modification involved.
            if (!this.IsSuccess(e.Result))
            {
                return ModStation.Background.Modifications.Model.States.Corrupted;
            }

            return ModStation.Background.Modifications.Model.States.Installed;
        }

        /// <summary>
        /// Finds Model.Name, the modification of the last transaction started, in the client
        /// configuration and returns its localized name, or null if any link is missing. This also
        /// applies after a successful run. For AccessDenied it returns the denied path instead.
        /// </summary>
        private string CorruptedModification(ModStation.Background.Model model)
        {
            if (!(model.Error is AccessDenied))
            {
                return this.Client?.Configuration?.Find(model.Name)?.LocalizedName;
            }

            return (model.Error as AccessDenied)?.Path;
        }
    }
}

/*
 * Refreshes the configurations in the background and reports the outcome through a status model.
 * Run stores the status model and hands the progress model to the base worker. OnWork marks the
 * status as Downloading and calls Download. Download clears the raw cache, fetches the
 * configurations file, reads it back from raw storage, and uses it to pick the transactions to
 * download. The base Execute then runs those transactions with the cache locked. OnCompleted maps
 * the cancel flag, the recorded error and the result to Loaded, InternetError or DownloadError.
 */
namespace SelreVik.ModStation.Background.Configurations
{
    using System;
    using System.ComponentModel;
    using System.Net;

    using Dravaza;
    using Exception = System.Exception;
    using ModStation = global::SelreVik.ModStation;
    using static Dravaza.Logger;

    using ModStation.Configuration;

    using ModStation.Engine.Model;

    /// <summary>
    /// Downloader.
    /// </summary>
    public class Downloader : ModStation.Background.Downloader
    {
        /// <summary>
        /// The status.
        /// </summary>
        protected Model Status;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelreVik.ModStation.Background.Configurations.Downloader"/> class.
        /// </summary>
        public Downloader() : base("Configurations.Downloader")
        {
        }

        /// <summary>
        /// Run the specified status.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <param name="model">Model.</param>
        public void Run(Model status,
                        ModStation.Background.Model model)
        {
            // Status is set before the base Run starts the worker, because OnWork and OnCompleted
            // both write states into it.
            this.Status = status;
            this.Run(model);

            return;
        }

        /// <summary>
        /// Raises the work event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            // Clears the error of an earlier run, so State does not report a stale internet error.
            this.Model.Error = null;
            this.Status.State = ModStation.Background.Configurations.Model.States.Downloading;

            using (new Buffered())
            {
                // Download catches its own exceptions and returns false, so e.Result carries
                // success and e.Cancel only records a worker cancel.
                e.Result = this.Download();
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
            this.Status.State = this.State(e);

            return;
        }

        /// <summary>
        /// Download the configurations.
        /// </summary>
        private bool Download()
        {
            var result = false;

            try
            {
                Log("[Download configuration]");
                this.CheckCancel();
                // Each CheckCancel throws CancelledByUser, and the catch below turns that into a
                // DownloadFailed error like any other failure.
                ModStation.Configuration.Storage.Raw.Storage.Cache.Clear();

                this.CheckCancel();
                using (var webClient = new WebClient())
                {
                    this.Model.IsProlonged = true;
                    // Cancelling the worker also cancels the web client, so a transfer in progress
                    // stops.
                    this.Register(() => webClient.CancelAsync());
                    {
                        // The order matters: the file is downloaded into storage, deserialized
                        // back from raw storage, and its content selects which transactions are
                        // fetched.
                        ModStation.Web.Configurations.Download(webClient);

                        var configurations = ModStation.Configuration.Storage.Raw.Configurations.Deserialize();
                        this.CheckCancel();

                        var transactionList = ModStation.Web.Transactions.Download(webClient, configurations);
                        this.CheckCancel();

                        var transactions = ModStation.Engine.Factory.Model.Download.Transactions.Generate(transactionList, webClient, this.Cancellation.Token);
                        // Execute locks the cache for the batch and rethrows the first failed or
                        // cancelled transaction.
                        this.Execute(transactions);
                    }
                }
                result = true;
            }
            catch (Exception exception)
            {
                // Every failure is wrapped with the cached host URL, and State tests this stored
                // error for a connection failure.
                this.Model.Error = new global::SelreVik.ModStation.Configuration.DownloadFailed(ModStation.Web.Host.Cache.Url, exception);
                Log(this.Model.Error);
                this.Model.IsProlonged = true;

                result = false;
            }

            return result;
        }

        /// <summary>
        /// Gets the state of the completed work.
        /// </summary>
        /// <param name="e">E.</param>
        protected Model.States State(RunWorkerCompletedEventArgs e)
        {
            // The checks run in a fixed order: cancel, then connection error, then result. For
            // example, a cancelled run that also hit a network error still ends as DownloadError.
            if (e.Cancelled)
            {
                return ModStation.Background.Configurations.Model.States.DownloadError;
            }

            if (this.Model.IsInternetError)
            {
                return ModStation.Background.Configurations.Model.States.InternetError;
            }

            // A false returned by Download ends here as DownloadError.
            if (!this.IsSuccess(e.Result))
            {
                return ModStation.Background.Configurations.Model.States.DownloadError;
            }

            return ModStation.Background.Configurations.Model.States.Loaded;
        }
    }
}

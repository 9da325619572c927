/*
 * Replays the locally stored shared transactions on a background worker, downloading and executing
 * whatever they require. Run clears the progress model and starts the worker. Check deserializes
 * the Shared transaction list, drops technical files through RemoveTechnicalFiles, generates
 * transactions with a cancellable web client and executes them. OnCompleted maps cancellation,
 * connection errors and the boolean result onto the configuration state.
 */
namespace SelreVik.ModStation.Background.Configurations
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using Configuration.Model.Raw;
    using Configuration.Model.Raw.Transaction;
    using static Dravaza.Logger;

    using Configuration = Configuration;

    public class Shared : Background.Downloader
    {
        protected Model Status;

        public Shared()
            : base("Configurations.Shared")
        {}

        public void Run(Model status, Background.Model model)
        {
            Status = status;
            // Clearing the progress model here discards errors and flags left by an earlier run
            // before the new one starts.
            model.Clear();
            Run(model);
        }

        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            Status.State = Background.Configurations.Model.States.Sharing;

            using (new Buffered())
            {
                e.Result = Check();
                e.Cancel = IsCancelled;
            }
        }

        private bool Check()
        {
            var result = false;
            try
            {
                CheckCancel();
                var raw = Configuration.Storage.Raw.Transactions.Deserialize("Shared");
                // Remove during migration to newest versions of MS: WoWp 0.7.3
                raw = RemoveTechnicalFiles(raw);

                // Null or empty lists, including lists emptied by the filter, skip all network
                // work and still count as success.
                if (raw != null && (raw.Count > 0))
                {
                    using (var webClient = new WebClient())
                    {
                        Register(() =>
                        {
                            webClient.CancelAsync();
                        });
                        var transactions = Engine.Factory.Model.Shared.Transactions.Generate(raw, webClient, Cancellation.Token);
                        CheckCancel();

                        if (transactions.Count > 0)
                        {
                            // The run is marked prolonged only when there is something to execute.
                            Model.IsProlonged = true;
                            Execute(transactions, true);
                        }
                    }
                }

                result = true;
            }
            catch (Exception exception)
            {
                // Any exception ends here, where it is wrapped as SharedFailed in Model.Error and
                // the run is also marked prolonged.
                Model.Error = new Configuration.SharedFailed(exception);
                Log(Model.Error);
                Model.IsProlonged = true;
                result = false;
            }

            return result;
        }

        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Status.State = State(e);
        }

        protected Model.States State(RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // Unlike the application downloader, a cancelled share ends as ShareError.
                return Background.Configurations.Model.States.ShareError;
            }

            if (Model.IsInternetError)
            {
                return Background.Configurations.Model.States.InternetError;
            }

            return IsSuccess(e.Result) ? Background.Configurations.Model.States.Shared : Background.Configurations.Model.States.ShareError;
        }

        /// <summary>
        /// Returns null for null input. Otherwise it returns a new list with the same Version and
        /// From, holding only the transactions whose Path is not a technical file, so three entries
        /// with one technical path give a list of two.
        /// </summary>
        private Transactions RemoveTechnicalFiles(Transactions rawTransactions)
        {
            Transactions newTransactions = null;

            if (rawTransactions != null)
            {
                var technicalFiles = Configuration.Storage.Raw.Storage.Cache.File.TechnicalFiles;

                newTransactions = new Transactions
                                      {
                                          Version = rawTransactions.Version,
                                          From = rawTransactions.From
                                      };
                foreach (var transaction in rawTransactions)
                {
                    if (!technicalFiles.Contains(transaction.Path))
                    {
                        newTransactions.Add(transaction);
                    }
                }
            }

            return newTransactions;
        }
    }
}

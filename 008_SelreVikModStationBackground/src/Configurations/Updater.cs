/*
 * Brings the local configurations in line with the remote ones on a background worker. Run stores
 * the local configurations and status, and OnWork clears the previous error and sets Updating.
 * Update loads the remote configurations and, only when they differ, loads the matching mod
 * transactions, generates update transactions and executes them. OnCompleted maps the outcome onto
 * Saved, UpdateError or InternetError.
 */
namespace SelreVik.ModStation.Background.Configurations
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using static Dravaza.Logger;

    public class Updater : Background.Downloader
    {
        protected Configuration.Model.Configurations Configurations;

        protected Model Status;

        public Updater()
            : base("Configurations.Updater")
        {}

        /// <summary>
        /// The configurations passed here are what HasChanges compares against, so passing null
        /// makes every update fail.
        /// </summary>
        public void Run(Configuration.Model.Configurations configurations, Model status, Background.Model model)
        {
            Configurations = configurations;
            Status = status;
            Run(model);
        }

        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            Model.Error = null;
            Status.State = Background.Configurations.Model.States.Updating;

            using (new Buffered())
            {
                e.Result = Update();
                e.Cancel = IsCancelled;
            }
        }

        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Status.State = State(e);
        }

        private bool Update()
        {
            var result = false;
            try
            {
                CheckCancel();
                using (var webClient = new WebClient())
                {
                    Register(() =>
                    {
                        webClient.CancelAsync();
                    });
                    var rawConfigurations = Web.Configurations.Load(webClient);

                    // When nothing differs, no transactions are loaded, the run is not marked
                    // prolonged, and the update still succeeds.
                    if (HasChanges(rawConfigurations))
                    {
                        CheckCancel();
                        Model.IsProlonged = true;
                        // Mod transactions are fetched for the remote configurations, and
                        // generation combines them with the local set.
                        var rawModTransactions = Web.Transactions.Load(webClient, rawConfigurations);
                        CheckCancel();
                        var transactions = Engine.Factory.Model.Update.Transactions.Generate(
                            Configurations,
                            rawModTransactions,
                            webClient,
                            Cancellation.Token);

                        Execute(transactions, true);
                    }
                }

                result = true;
            }
            catch (Exception exception)
            {
                Model.Error = new Configuration.UpdateFailed(exception);
                Log(Model.Error);
                Model.IsProlonged = true;
                result = false;
            }

            return result;
        }

        private bool HasChanges(Configuration.Model.Raw.Configurations configurations)
        {
            if (Configurations == null)
            {
                // This throw is caught in Update and reported as UpdateFailed, so a missing local
                // set ends the run through the failure path.
                throw new Exception("[Configurations::Updating] The configurations wasn't load");
            }

            return Configurations.IsDifferent(configurations);
        }

        protected Model.States State(RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // Cancelling an update reports UpdateError, and connection failures are checked
                // before the boolean result so they show as InternetError.
                return Background.Configurations.Model.States.UpdateError;
            }

            if (Model.IsInternetError)
            {
                return Background.Configurations.Model.States.InternetError;
            }

            return IsSuccess(e.Result) ? Background.Configurations.Model.States.Saved : Background.Configurations.Model.States.UpdateError;
        }
    }
}

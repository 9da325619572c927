/*
 * Downloads a required application upgrade on a background worker and reports through two models.
 * The inherited download model carries Error and IsProlonged, and Status carries the application
 * state. OnWork resets the error, marks the run as prolonged and sets Downloading. Download clears
 * stored upgrade data, builds transactions from the current upgrade and executes them, and
 * OnCompleted maps the outcome through State.
 */
namespace SelreVik.ModStation.Background.Application
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using Web;
    using static Dravaza.Logger;

    public class Downloader : Background.Downloader
    {
        protected Model Status;

        public Downloader()
            : base("Application.Downloader")
        {
        }

        public void Run(Model status, Background.Model model)
        {
            Status = status;

            Run(model);
        }

        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            Model.Error = null;
            Model.IsProlonged = true;
            Status.State = Background.Application.Model.States.Downloading;

            using (new Buffered())
            {
                e.Result = Download();
                e.Cancel = IsCancelled;
            }
        }

        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            Status.State = State(e);
        }

        private bool Download()
        {
            var result = false;
            try
            {
                Log("[Download upgrade]");
                CheckCancel();
                // Cancellation is checked before and after clearing the old upgrade data, so a
                // cancel can stop the run before any web client is created.
                Configuration.Storage.Raw.Storage.Upgrade.Clear();
                CheckCancel();
                using (var webClient = new WebClient())
                {
                    Register(() =>
                    {
                        webClient.CancelAsync();
                    });
                    var transactions = Engine.Factory.Model.Upgrade.Transactions.Generate(
                        Dravaza.Application.Current.Upgrade,
                        webClient,
                        Cancellation.Token);

                    Execute(transactions, false);
                }

                result = true;
            }
            catch (Exception exception)
            {
                // The failure is wrapped together with the host cache URL and left in Model.Error,
                // where it stays readable after completion.
                Model.Error = new Configuration.DownloadFailed(Host.Cache.Url, exception);
                Log(Model.Error);
                result = false;
            }

            return result;
        }

        protected Model.States State(RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                return Background.Application.Model.States.Done;
            }

            // The internet-error check runs before the result check, so a connection failure
            // reports InternetError instead of DownloadError, while a cancelled run ends as Done.
            if (Model.IsInternetError)
            {
                return Background.Application.Model.States.InternetError;
            }

            return IsSuccess(e.Result) ? Background.Application.Model.States.Downloaded : Background.Application.Model.States.DownloadError;
        }
    }
}

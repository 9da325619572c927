/*
 * Checks on a background worker whether the application is available and whether an upgrade is
 * required, then writes the outcome into the shared status model. Run stores the status before
 * starting the worker, OnWork sets Checking and runs Check, and OnCompleted turns the returned
 * value into the final state. Check loads host data through a cancellable web client and clears
 * stored upgrade data. It then picks Unavailable, Invitation, Download or Done, and maps failures
 * to InternetError or CheckingError.
 */
namespace SelreVik.ModStation.Background.Application
{
    using System;
    using System.ComponentModel;
    using System.Net;
    using Dravaza.Application.Background;
    using Web;
    using static Dravaza.Logger;

    using Configuration = Configuration;

    public class Checker : Worker
    {
        protected Model Status;

        public Checker()
            : base("Application.Checker")
        {}

        /// <summary>
        /// Status must be set before Run starts the worker, since both OnWork and OnCompleted write
        /// to it.
        /// </summary>
        public void Run(Model status)
        {
            Status = status;
            Run();
        }

        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            Status.State = Model.States.Checking;

            using (new Buffered())
            {
                e.Result = Check();
                e.Cancel = IsCancelled;
            }
        }

        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Cancelled runs end as Done, and this check comes first so e.Result is only cast
                // for runs that finished.
                if (e.Cancelled)
                {
                    Status.State = Model.States.Done;
                    return;
                }

                Status.State = (Model.States)e.Result;
            }
            catch (Exception exception)
            {
                Log(exception);
                Status.State = Model.States.CheckingError;
            }
        }

        private Model.States Check()
        {
            var result = Model.States.Done;
            try
            {
                using (var webClient = new WebClient())
                {
                    Register(() =>
                    {
                        webClient.CancelAsync();
                    });
                    Host.Load(webClient);
                }

                Configuration.Storage.Raw.Storage.Upgrade.Clear();

                if (!Dravaza.Application.Current.Available)
                {
                    result = Model.States.Unavailable;
                }
                else if (Dravaza.Application.Current.Upgrade.IsRequired)
                {
                    // When an upgrade is required, the first check yields Invitation and sets the
                    // flag, and every later check on the same status yields Download.
                    result = Status.WasInvitaion ? Model.States.Download : Model.States.Invitation;
                    Status.WasInvitaion = true;
                }
            }
            catch (Exception exception)
            {
                Log(exception);
                if (Dravaza.Exception.Reason.Web.IsConnectionException(exception))
                {
                    result = Model.States.InternetError;
                }
                else
                {
                    result = Model.States.CheckingError;
                }
            }

            return result;
        }
    }
}

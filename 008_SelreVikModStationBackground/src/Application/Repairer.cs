/*
 * Repairs the given clients on a background worker and always finishes in the Repaired state. Run
 * stores the status and clients, OnWork sets Repairing and calls Repair, and OnCompleted writes
 * the returned state and drops the clients reference.
 */
namespace SelreVik.ModStation.Background.Application
{
    using System;
    using System.ComponentModel;
    using Engine.Model;
    using Dravaza.Application.Background;
    using static Dravaza.Logger;

    public class Repairer : Worker
    {
        protected Model Status;
        protected Clients Clients;

        public Repairer()
            : base("Application.Repairer")
        {
        }

        public void Run(Model status, Clients clients)
        {
            Status = status;
            Clients = clients;
            Run();
        }

        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            Status.State = Model.States.Repairing;

            using (new Buffered())
            {
                e.Result = Repair();
                e.Cancel = IsCancelled;
            }
        }

        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Cancelled)
                {
                    // A cancelled run is still reported as Repaired, and so is any exception while
                    // writing the result.
                    Status.State = Model.States.Repaired;
                }
                else
                {
                    Status.State = (Model.States) e.Result;
                }
                Clients = null;
            }
            catch (Exception exception)
            {
                Log(exception);
                Status.State = Model.States.Repaired;
            }
        }

        private Model.States Repair()
        {
            // The result stays Repaired even when the repair throws, because the failure is only
            // logged, so the state cannot tell it apart from success.
            var result = Model.States.Repaired;

            try
            {
                Engine.Factory.Model.Clients.Repair(Clients);
            }
            catch (Exception exception)
            {
                Log(exception);
            }

            return result;
        }
    }
}

/*
 * Background worker that sends one Registration: it packs the logs, registers the event to get a
 * session id, uploads the packed file and then deletes it. Run stores the model that the worker
 * thread then reads and changes. Pack must run before Register because it rewrites event_hash,
 * which Register serializes. Any failure stops the chain and returns false. On completion the
 * worker can execute LogWasSent with the outcome.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;

using Dravaza.CAT.Model;
using Dravaza.CAT.Command;

namespace Dravaza.CAT
{
    public class Sender : Dravaza.Application.Background.Worker
    {
        #region Protected members
        /// <summary>
        /// Set by Run before the worker starts and read on the worker thread.
        /// </summary>
        protected Registration Model;
        #endregion

        #region Public members
        public bool WasSentSuccessfully = false;
        public bool DoShowResultMessageBox = true;
        #endregion

        #region Constructors
        public Sender() : base("CAT.Sender") { }
        #endregion

        /// <summary>
        /// Resets the flag so that a reused Sender does not report the outcome of the previous run.
        /// </summary>
        public void Run(Registration model)
        {
            Model = model;
            WasSentSuccessfully = false;
            base.Run();
        }

        #region Worker
        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            WasSentSuccessfully = SendLog();
            // Reports cancellation to the worker when it was requested during the send.
            e.Cancel = IsCancelled;
        }
        
        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (DoShowResultMessageBox)
            {
                // Executes the shared command with the bool outcome as its parameter.
                Commands.LogWasSent.Execute(WasSentSuccessfully);
            }
        }
        #endregion

        /// <summary>
        /// An exception at any step skips the steps after it; for example, if the upload fails, the
        /// file-removal step does not run and the method returns false.
        /// </summary>
        private bool SendLog()
        {
            bool isSucceded = false;

            try
            {
                // 1. Pack data
                var path = Pack();
                
                // 2. Register - send 'Registration.Request' event
                var response = Register();

                // 3. Upload 
                Upload(response.SessionId, Model.hw_id, path);

                // 4. Remove packed file
                Storage.File.Remove(path);

                // 5. Done
                isSucceded = true;
            }
            catch (System.Exception ex)
            {
                Logger.Log(ex);
            }

            return isSucceded;
        }

        private string Pack()
        {
            CheckCancel();

            // Pack
            string path;
            Dravaza.Logging.Metrics metrics = Logger.Pack(out path);

            // Finally set metrics to model before send it to CAT host
            Model.event_hash = metrics.HashCode.ToString();
            return path;
        }

        private Web.Host.Registration.Response Register()
        {
            CheckCancel();

            Web.Host.Registration.Response response;

            // The host is disposed as soon as the POST returns; the cancel callback calls
            // CancelAsync, which does nothing once Host has been set to null.
            using (var host = Web.Factory.Registration.Generate())
            {
                // Registrer self callback to cancel asynchrono
                Register(() => host.CancelAsync());
                
                // Send request
                var json = Factory.String.Generate(Model);                
                // The parsed session id is what links the following upload to this registration.
                response = host.Post(json);
            }

            return response;
        }

        private void Upload(string sessionId, string hardwareId, string path)
        {
            CheckCancel();

            // hw_id is taken from the already-built Model, so registration and upload carry the
            // same hardware id.
            using (var host = Web.Factory.Upload.Generate(sessionId, hardwareId))
            {
                // Registrer self callback to cancel asynchrono
                Register(() => host.CancelAsync());

                // Send request
                host.Post(path);
            }
        }
    }
}

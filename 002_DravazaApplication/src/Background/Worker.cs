/*
 * Runs one job at a time on a BackgroundWorker and ties its cancellation to a
 * CancellationTokenSource that exists only for that run. Run creates the source, then starts the
 * worker; the source's setter registers CancelAsync on its token. Subclasses supply OnWork and
 * OnCompleted, and OnAfterWork clears the source afterwards so Run can start again. The Exit event
 * of Current cancels the run and disposes the worker.
 */
namespace Dravaza.Application.Background
{
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows;

    public abstract class Worker
    {
        public string Name;
        protected BackgroundWorker Instance;

        protected abstract void OnWork(object sender, DoWorkEventArgs e);

        protected abstract void OnCompleted(object sender, RunWorkerCompletedEventArgs e);

        public Worker(string name)
        {
            Name = name;
            Instance = new BackgroundWorker { WorkerSupportsCancellation = true };
            Instance.DoWork += OnWork;
            Instance.RunWorkerCompleted += OnCompleted;
            // Subscribed after OnCompleted, so OnCompleted runs first and still sees the run's
            // source before it is cleared.
            Instance.RunWorkerCompleted += OnAfterWork;
            Current.Exit += OnApplicationExit;
        }

        CancellationTokenSource cancellation;
        protected CancellationTokenSource Cancellation
        {
            get { return cancellation; }
            set
            {
                lock (this)
                {
                    // The old source is disposed before it is replaced, and a null value leaves
                    // Register below with nothing to attach to.
                    if (cancellation != null) { cancellation.Dispose(); }
                    cancellation = value;
                    Register(() => Instance.CancelAsync());
                }
            }
        }

        protected void Register(Action callback)
        {
            lock (this)
            {
                cancellation?.Token.Register(callback);
            }
        }

        protected virtual void CheckCancel() { if (IsCancelled) throw new CancelledByUser(); }

        /// <summary>
        /// With no source, as before Run or after completion, this reports true.
        /// </summary>
        public bool IsCancelled { get { return cancellation?.IsCancellationRequested ?? true; } }

        public void Cancel() { lock (this) { cancellation?.Cancel(); } }

        protected void Run()
        {
            // A second Run while a source exists is ignored.
            if (Instance != null && Cancellation == null)
            {
                Logger.Log($"[{Name}] Start");
                Cancellation = new CancellationTokenSource();
                Instance.RunWorkerAsync();
            }
        }

        protected virtual void OnAfterWork(object sender, RunWorkerCompletedEventArgs e) => Cancellation = null;

        void OnApplicationExit(object sender, ExitEventArgs e)
        {
            Cancel();
            if (Instance != null)
            {
                Instance.Dispose();
                Instance = null;
            }
            Logger.Log($"[{Name}] Stop");
        }

        /// <summary>
        /// Only a boxed true gives true; null or a non-bool value gives false.
        /// </summary>
        protected bool IsSuccess(object value) => (value as bool?) ?? false;
    }
}

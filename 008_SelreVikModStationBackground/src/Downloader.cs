namespace SelreVik.ModStation.Background
{
    using System.ComponentModel;

    using Dravaza;
    using Dravaza.Application.Background;

    using ModStation.Configuration;
    using static ModStation.Configuration.Storage.Raw.Storage.Cache;

    using ModStation.Engine.Factory.Model;
    using ModStation.Engine.Model;

    using Transactions = ModStation.Engine.Model.Transactions;

    /// <summary>
    /// Downloader.
    /// </summary>
    public abstract class Downloader : Worker
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelreVik.ModStation.Background.Downloader"/> class.
        /// </summary>
        /// <param name="name">Name.</param>
        public Downloader(string name) : base(name)
        {
        }

        /// <summary>
        /// Gets or sets the model.
        /// </summary>
        /// <value>The model.</value>
        protected Model Model
        {
            get;
            set;
        }

        /// <summary>
        /// Run the specified model.
        /// </summary>
        /// <param name="model">Model.</param>
        public virtual void Run(Model model)
        {
            this.Model = model;
            this.Run();

            return;
        }

        /// <summary>
        /// Execute the transactions.
        /// </summary>
        /// <param name="transactions">Transactions.</param>
        /// <param name="lockStorageRequired">If set to <c>true</c> lock storage required.</param>
        protected void Execute(Transactions transactions, bool lockStorageRequired = true)
        {
            // Totals are reset before the cache lock is taken, so a failed lock still leaves the
            // progress zeroed for this batch.
            this.Model.Reset(transactions.Size, transactions.DownloadSize);

            // With lockStorageRequired false the caller must hold or not need the cache lock;
            // otherwise failing to lock aborts the batch before any transaction runs.
            if (lockStorageRequired && !Locker.Lock())
            {
                throw new CannotLockCache();
            }

            // An empty set still locks and unlocks the cache and leaves both progress totals at
            // zero.
            foreach (var transaction in transactions)
            {
                try
                {
                    // Cancellation is only checked between transactions; a running transaction is
                    // stopped only through its own cancellation.
                    this.CheckCancel();

                    this.Model.Name = transaction.ModificationName;
                    this.Model.Path = transaction.Path;
                    // The handler is attached per transaction and detached in finally, so a failed
                    // or cancelled transaction never keeps feeding progress into the model.
                    transaction.ProgressChanged += this.OnTransactionProgressChanged;

                    // Blocks this worker thread until the transaction finishes; a fault surfaces
                    // as an AggregateException.
                    transaction.Execute().Wait();

                    // Processed is added only after success; the Processed setter also zeroes
                    // Processing and clamps at Total.
                    this.Model.Common.Processed += transaction.Size;
                    this.Model.Download.Processed += transaction.DownloadSize;
                }
                catch
                {
                    // A failed or cancelled transaction releases the cache lock before the error
                    // leaves the batch, so later batches can lock the cache again.
                    if (lockStorageRequired)
                    {
                        Locker.Unlock();
                    }

                    throw;
                }
                finally
                {
                    transaction.ProgressChanged -= this.OnTransactionProgressChanged;
                }
            }

            // Reached only when every transaction succeeded; a failure released the lock above.
            if (lockStorageRequired && !Locker.Unlock())
            {
                throw new CannotUnlockCache();
            }
        }

        /// <summary>
        /// Raises the after work event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnAfterWork(object sender, RunWorkerCompletedEventArgs e)
        {
            // The model is released after the base handler runs, so base completion code can still
            // read it.
            base.OnAfterWork(sender, e);

            this.Model = null;

            return;
        }

        /// <summary>
        /// Raises the transaction progress changed event.
        /// </summary>
        /// <param name="bytesProcessed">Bytes processed.</param>
        /// <param name="bytesDownloaded">Bytes downloaded.</param>
        /// <param name="totalBytes">Total bytes.</param>
        private void OnTransactionProgressChanged(long bytesProcessed, long bytesDownloaded, long totalBytes)
        {
            // Per-transaction progress is clamped to the total, e.g. 120 of 100 bytes shows as
            // 100.
            this.Model.Common.Processing = bytesProcessed < totalBytes ? bytesProcessed : totalBytes;
            this.Model.Download.Processing = bytesDownloaded < totalBytes ? bytesDownloaded : totalBytes;

            return;
        }

        /// <summary>
        /// Throws when the work was cancelled.
        /// </summary>
        protected override void CheckCancel()
        {
            // Either the shared model flag or the worker's own cancel request stops the work.
            if (this.Model.IsCancelled || this.IsCancelled)
            {
                throw new CancelledByUser();
            }

            return;
        }
    }
}

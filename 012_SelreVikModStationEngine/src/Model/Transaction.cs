/*
 * Abstract unit of work. Execute returns a task, and subclasses report progress through
 * ProgressChanged. Each transaction has an optional numeric Id that prefixes log messages, a
 * target Path, sizes used for progress totals and a cancellation token.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System.Threading;
    using System.Threading.Tasks;

    public abstract class Transaction
    {
        #region ProgressChanged

        /// <summary>
        /// Subclasses set the downloaded count to 0 unless they download.
        /// </summary>
        public delegate void ProgressChangedEventHandler(long bytesProcessed, long bytesDownloaded, long totalBytes);

        public event ProgressChangedEventHandler ProgressChanged;

        protected void OnProgressChanged(long bytesProcessed, long bytesDownloaded, long totalBytes)
        {
            this.ProgressChanged?.Invoke(bytesProcessed, bytesDownloaded, totalBytes);
        }

        #endregion

        #region Transaction Members

        public abstract Task Execute();

        #endregion

        #region Properties

        public string ModificationName { get; set; }

        public int Id { get; set; }

        protected string IdMessage
        {
            get
            {
                // Id 7 gives "(7) "; 0 or a negative Id gives an empty prefix.
                return this.Id > 0 ? string.Format("({0}) ", this.Id) : string.Empty;
            }
        }

        public string Path { get; set; }

        public long DownloadSize { get; set; }

        public long Size { get; set; }

        /// <summary>
        /// When it is never set this is the default token, which is never cancelled.
        /// </summary>
        public CancellationToken CancellationToken { get; set; }

        #endregion
    }
}

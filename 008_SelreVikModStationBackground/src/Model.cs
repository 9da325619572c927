namespace SelreVik.ModStation.Background
{
    using System;

    using Dravaza;
    using Exception = System.Exception;

    /// <summary>
    /// Model.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// The is prolonged.
        /// </summary>
        private bool isProlonged = false;
        
        /// <summary>
        /// Occurs when is prolonged changed.
        /// </summary>
        public event EventHandler<bool> IsProlongedChanged;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is prolonged.
        /// </summary>
        /// <value><c>true</c> if this instance is prolonged; otherwise, <c>false</c>.</value>
        public bool IsProlonged
        {
            get
            {
                // Locks on the instance itself, as do the other accessors, so outside code locking
                // this model contends with them.
                lock (this)
                {
                    return this.isProlonged;
                }
            }
            set
            {
                // The change is decided inside the lock but raised outside it, so handlers never
                // run while the lock is held.
                var changed = false;
                lock (this)
                {
                    if (this.isProlonged != value)
                    {
                        changed = true;
                        this.isProlonged = value;
                    }
                }

                if (changed)
                {
                    // Handlers run on the WPF dispatcher thread and this call waits for them; with
                    // no application the value changes silently.
                    System.Windows.Application.Current?.Dispatcher.Invoke(() => this.IsProlongedChanged?.Invoke(this, value));
                }

                return;
            }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get;
            set;
        }
        
        /// <summary>
        /// The path.
        /// </summary>
        private string path;
        
        /// <summary>
        /// Occurs when path changed.
        /// </summary>
        public event EventHandler<string> PathChanged;

        /// <summary>
        /// Gets or sets the path.
        /// </summary>
        /// <value>The path.</value>
        public string Path
        {
            get
            {
                lock (this)
                {
                    return this.path;
                }
            }
            set
            {
                var changed = false;
                lock (this)
                {
                    if (this.path != value)
                    {
                        changed = true;
                        this.path = value;
                    }
                }

                if (changed)
                {
                    System.Windows.Application.Current?.Dispatcher.Invoke(() => this.PathChanged?.Invoke(this, value));
                }

                return;
            }
        }

        /// <summary>
        /// The is cancelled.
        /// </summary>
        private bool isCancelled = false;
        
        /// <summary>
        /// Occurs when is cancelled changed.
        /// </summary>
        public event EventHandler<bool> IsCancelledChanged;

        /// <summary>
        /// Gets or sets a value indicating whether this instance is cancelled.
        /// </summary>
        /// <value><c>true</c> if this instance is cancelled; otherwise, <c>false</c>.</value>
        public bool IsCancelled
        {
            // Unlike the other flags this one is not locked and raises its event on the setting
            // thread, not the dispatcher.
            get
            {
                return this.isCancelled;
            }
            set
            {
                if (this.isCancelled != value)
                {
                    this.isCancelled = value;
                    this.IsCancelledChanged?.Invoke(this, value);
                }

                return;
            }
        }

        /// <summary>
        /// The error.
        /// </summary>
        public Exception Error = null;

        /// <summary>
        /// Gets a value indicating whether this instance is internet error.
        /// </summary>
        /// <value><c>true</c> if this instance is internet error; otherwise, <c>false</c>.</value>
        public bool IsInternetError => Dravaza.Exception.Reason.Web.IsConnectionException(this.Error);

        /// <summary>
        /// Gets a value indicating whether this instance is canceled by user.
        /// </summary>
        /// <value><c>true</c> if this instance is canceled by user; otherwise, <c>false</c>.</value>
        public bool IsCancelledByUser => this.IsCancelled;

        /// <summary>
        /// The common.
        /// </summary>
        public Progress Common { get; } = new Progress();

        /// <summary>
        /// The download.
        /// </summary>
        public Progress Download { get; } = new Progress();

        /// <summary>
        /// A percent of processing.
        /// </summary>
        public class Progress
        {
            /// <summary>
            /// Processing and Processed are both counted within Total, which caps Processed.
            /// </summary>
            private long total = 0;

            /// <summary>
            /// Occurs when total changed.
            /// </summary>
            public event EventHandler<long> TotalChanged;

            /// <summary>
            /// Gets or sets the total.
            /// </summary>
            /// <value>The total.</value>
            public long Total
            {
                get
                {
                    lock (this)
                    {
                        return this.total;
                    }
                }
                set
                {
                    var changed = false;
                    lock (this)
                    {
                        if (this.total != value)
                        {
                            changed = true;
                            this.total = value;
                        }
                    }

                    if (changed)
                    {
                        System.Windows.Application.Current?.Dispatcher.Invoke(() => this.TotalChanged?.Invoke(this, value));
                    }

                    return;
                }
            }

            private long processing = 0;
            
            /// <summary>
            /// Occurs when processing changed.
            /// </summary>
            public event EventHandler<long> ProcessingChanged;

            /// <summary>
            /// Gets or sets the processing.
            /// </summary>
            /// <value>The processing.</value>
            public long Processing
            {
                get
                {
                    lock (this)
                    {
                        return this.processing;
                    }
                }
                set
                {
                    var changed = false;
                    lock (this)
                    {
                        if (this.processing != value)
                        {
                            changed = true;
                            this.processing = value;
                        }
                    }

                    if (changed)
                    {
                        System.Windows.Application.Current?.Dispatcher.Invoke(() => this.ProcessingChanged?.Invoke(this, value));
                    }

                    return;
                }
            }

            private long processed = 0;
            
            /// <summary>
            /// Occurs when processed changed.
            /// </summary>
            public event EventHandler<long> ProcessedChanged;

            /// <summary>
            /// Gets or sets the processed.
            /// </summary>
            /// <value>The processed.</value>
            public long Processed
            {
                get
                {
                    lock (this)
                    {
                        return this.processed;
                    }
                }
                set
                {
                    var changed = false;
                    lock (this)
                    {
                        if (this.processed != value)
                        {
                            changed = true;
                            // Completing a step clears in-flight progress so Processed plus
                            // Processing never double counts.
                            this.processing = 0;
                            // Clamped to the current total, e.g. 150 into a total of 100 stores
                            // 100, while the event still reports 150.
                            this.processed = value > this.total ? this.total : value;
                        }
                    }

                    if (changed)
                    {
                        System.Windows.Application.Current?.Dispatcher.Invoke(() =>
                        {
                            this.ProcessedChanged?.Invoke(this, value);
                            this.ProcessingChanged?.Invoke(this, 0);
                        });
                    }

                    return;
                }
            }

            /// <summary>
            /// Reset the specified total.
            /// </summary>
            /// <param name="total">Total.</param>
            public void Reset(long total)
            {
                // Processed is zeroed before Total, so Processed is never clamped against the old
                // total.
                this.Processing = this.Processed = 0;
                this.Total = total;

                return;
            }
        }

        /// <summary>
        /// Clear this instance.
        /// </summary>
        public void Clear()
        {
            // Writes the fields directly, so clearing raises no IsProlonged or IsCancelled events.
            this.isProlonged = this.isCancelled = false;
            this.Name = this.Path = string.Empty;
            this.Error = null;
            this.Reset(0, 0);

            return;
        }

        /// <summary>
        /// Reset the specified commonTotal and downloadTotal.
        /// </summary>
        /// <param name="commonTotal">Common total.</param>
        /// <param name="downloadTotal">Download total.</param>
        public void Reset(long commonTotal, long downloadTotal)
        {
            this.Common.Reset(commonTotal);
            this.Download.Reset(downloadTotal);

            return;
        }
    }
}

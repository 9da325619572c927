namespace SelreVik.ModStation.Background.Configurations
{
    using System;

    using Dravaza.Application.Model;

    /// <summary>
    /// Model.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// States.
        /// </summary>
        public enum States
        {
            /// <summary>
            /// Unknown.
            /// </summary>
            Unknown,

            /// <summary>
            /// Load.
            /// </summary>
            Load,

            /// <summary>
            /// Loading.
            /// </summary>
            Loading,

            /// <summary>
            /// Loaded: the download is done, so the cache is loaded next.
            /// </summary>
            Loaded,

            /// <summary>
            /// Downloading.
            /// </summary>
            Downloading,

            /// <summary>
            /// Downloaded: the loader has read the cache, so its model is taken next.
            /// </summary>
            Downloaded,

            /// <summary>
            /// Updating.
            /// </summary>
            Updating,

            /// <summary>
            /// Updated: the configurations are ready (the end state).
            /// </summary>
            Updated,

            /// <summary>
            /// Sharing.
            /// </summary>
            Sharing,

            /// <summary>
            /// Shared.
            /// </summary>
            Shared,

            /// <summary>
            /// Internet error.
            /// </summary>
            InternetError,

            /// <summary>
            /// Load error.
            /// </summary>
            LoadError,

            /// <summary>
            /// Download error.
            /// </summary>
            DownloadError,

            /// <summary>
            /// Update error.
            /// </summary>
            UpdateError,

            /// <summary>
            /// Share error.
            /// </summary>
            ShareError,

            /// <summary>
            /// Corrupted: the cache could not be loaded, so it is downloaded once.
            /// </summary>
            Corrupted = LoadError,

            /// <summary>
            /// Wait: stopped until the user tries again (a value of its own after the alias above).
            /// </summary>
            WaitUser = ShareError + 1,

            /// <summary>
            /// Done.
            /// </summary>
            Done = Updated,

            // The names the UI (DarkFlat) reads, joined by what it does on them.
            Initialized = Load,    // the application is ready, so the cache is loaded
            Saved = Load,          // the update is written, so the cache is loaded again
            NotDownloaded = DownloadError,
            NotUpdated = UpdateError,
            NotShared = ShareError,
            Recovered = WaitUser,
            Success = Updated,
            Generated = Updated,
            Complete = Updated,
            Failure = Updated
        }

        /// <summary>
        /// The state lives in a named ValueQueue that also holds the StateChanged handlers.
        /// </summary>
        private ValueQueue<States> state = new ValueQueue<States>("Configurations", States.Unknown);

        /// <summary>
        /// Occurs when state changed.
        /// </summary>
        public event EventHandler<States> StateChanged
        {
            add
            {
                this.state.Changed += value;
            }
            remove
            {
                this.state.Changed -= value;
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public States State
        {
            get
            {
                return this.state.Value;
            }
            set
            {
                this.state.Value = value;
            }
        }
    }
}

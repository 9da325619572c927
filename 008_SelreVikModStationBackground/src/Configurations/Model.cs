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
            /// Loaded.
            /// </summary>
            Loaded,

            /// <summary>
            /// Downloading.
            /// </summary>
            Downloading,

            /// <summary>
            /// Downloaded.
            /// </summary>
            Downloaded,

            /// <summary>
            /// Updating.
            /// </summary>
            Updating,

            /// <summary>
            /// Updated.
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
            /// Corrupted.
            /// </summary>
            Corrupted,

            /// <summary>
            /// Wait.
            /// </summary>
            WaitUser,

            /// <summary>
            /// Done.
            /// </summary>
            Done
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

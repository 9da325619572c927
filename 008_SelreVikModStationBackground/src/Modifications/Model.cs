namespace SelreVik.ModStation.Background.Modifications
{
    using System;

    using Dravaza.Application.Model;

    /// <summary>
    /// Model.
    /// </summary>
    public class Model : IDisposable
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
            /// Ready.
            /// </summary>
            Ready,

            /// <summary>
            /// Changed.
            /// </summary>
            Changed,

            /// <summary>
            /// Install.
            /// </summary>
            Install,

            /// <summary>
            /// Installing.
            /// </summary>
            Installing,

            /// <summary>
            /// Installed.
            /// </summary>
            Installed,

            /// <summary>
            /// Internet error.
            /// </summary>
            InternetError,

            /// <summary>
            /// Cancelled by user.
            /// </summary>
            CancelledByUser,

            /// <summary>
            /// Access denied.
            /// </summary>
            AccessDenied,

            /// <summary>
            /// Corrupted.
            /// </summary>
            Corrupted,

            // The names the UI (DarkFlat) reads, joined by what it does on them: the states the
            // page is computed in also give the main menu its Normal items back.
            Idle = Unknown,
            Unmodified = Ready,
            None = Ready,
            Clear = Ready,
            Modified = Changed,
            Other = Changed,
            Initialization = Changed,
            Downloading = Installing,
            Canceled = CancelledByUser,
            Aborted = InternetError,
            AccessError = AccessDenied,
            CorruptionError = Corrupted
        }

        /// <summary>
        /// The state goes through a named ValueQueue, which also owns the subscribers of
        /// StateChanged.
        /// </summary>
        private ValueQueue<States> state = new ValueQueue<States>("Modifications", States.Unknown);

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

        /// <summary>
        /// The corrupted modification.
        /// </summary>
        private string corruptedModification = null;

        /// <summary>
        /// Occurs when corrupted modification changed.
        /// </summary>
        public event EventHandler<string> CorruptedModificationChanged;

        /// <summary>
        /// Gets or sets the corrupted modification.
        /// </summary>
        /// <value>the corrupted modification.</value>
        public string CorruptedModification
        {
            get
            {
                return this.corruptedModification;
            }
            set
            {
                // Raised synchronously on the setting thread and only when the value actually
                // changes.
                if (this.corruptedModification != value)
                {
                    this.corruptedModification = value;
                    this.CorruptedModificationChanged?.Invoke(this, value);
                }
            }
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public virtual void Dispose()
        {
            // Disposal only resets the state to Unknown; subscribers are left attached.
            this.State = States.Unknown;
        }
    }
}

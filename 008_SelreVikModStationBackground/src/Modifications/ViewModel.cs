namespace SelreVik.ModStation.Background.Modifications
{
    /// <summary>
    /// View model.
    /// </summary>
    public class ViewModel : Background.ViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelreVik.ModStation.Background.Modifications.ViewModel"/> class.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <param name="downloadProgress">Download progress.</param>
        public ViewModel(Model status, Background.Model downloadProgress)
        {
            // The progress model is assigned before the status setter raises its first state
            // notification.
            this.Model = downloadProgress;
            this.Status = status;

            return;
        }

        /// <summary>
        /// The status.
        /// </summary>
        private Model status;

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        protected Model Status
        {
            get
            {
                return this.status;
            }
            set
            {
                // Resubscribes only on a real change, so assigning the same model twice never
                // doubles handlers.
                if (this.status != value)
                {
                    this.Unsubscribe(this.status);
                    this.status = value;
                    this.Subscribe(this.status);
                    // Notifies at once so bindings pick up the new model's state; a null status
                    // reads as Unknown.
                    this.OnStateChanged(this, value?.State ?? ModStation.Background.Modifications.Model.States.Unknown);
                }
            }
        }

        /// <summary>
        /// Subscribe the specified model.
        /// </summary>
        /// <param name="model">Model.</param>
        protected virtual void Subscribe(Model model)
        {
            if (model != null)
            {
                model.StateChanged += this.OnStateChanged;
                model.CorruptedModificationChanged += this.OnCorruptedModificationChanged;
            }

            return;
        }

        /// <summary>
        /// Unsubscribe the specified model.
        /// </summary>
        /// <param name="model">Model.</param>
        protected virtual void Unsubscribe(Model model)
        {
            if (model != null)
            {
                model.StateChanged -= this.OnStateChanged;
                model.CorruptedModificationChanged -= this.OnCorruptedModificationChanged;
            }

            return;
        }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        public Model.States State
        {
            get
            {
                // Without a status model the state reads as Unknown.
                return this.Status?.State ?? ModStation.Background.Modifications.Model.States.Unknown;
            }
        }

        /// <summary>
        /// Gets the corrupted modification.
        /// </summary>
        /// <value>The corrupted modification.</value>
        public string CorruptedModification
        {
            get
            {
                return this.Status?.CorruptedModification;
            }
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void OnStateChanged(object sender, Model.States e)
        {
            this.OnPropertyChanged(nameof(this.State));

            return;
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void OnCorruptedModificationChanged(object sender, string e)
        {
            this.OnPropertyChanged(nameof(this.CorruptedModification));

            return;
        }
    }
}

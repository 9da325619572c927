namespace SelreVik.ModStation.Background
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// View model of a background job: relays the changes of its progress model that the views
    /// show as a change of Model, so bindings on Model's members read the new values.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged, IDisposable
    {
        /// <summary>
        /// The model.
        /// </summary>
        private Model model;

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets or sets the progress model.
        /// </summary>
        /// <value>The model.</value>
        public Model Model
        {
            get
            {
                return this.model;
            }
            protected set
            {
                if (this.model != value)
                {
                    this.Subscribe(this.model, false);
                    this.model = value;
                    this.Subscribe(this.model, true);
                    this.OnPropertyChanged(nameof(this.Model));
                }
            }
        }

        /// <summary>
        /// Dispose this instance.
        /// </summary>
        public virtual void Dispose()
        {
            this.Model = null;
        }

        /// <summary>
        /// Raises the property changed event.
        /// </summary>
        /// <param name="name">Name.</param>
        protected void OnPropertyChanged(string name)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        /// <summary>
        /// Attaches to or detaches from the model's events.
        /// </summary>
        /// <param name="model">Model.</param>
        /// <param name="attach">If set to <c>true</c> attach.</param>
        private void Subscribe(Model model, bool attach)
        {
            if (model != null)
            {
                // Only what the status views show of Model: its path and the common progress.
                if (attach)
                {
                    model.Common.TotalChanged += this.OnModelChanged;
                    model.Common.ProcessedChanged += this.OnModelChanged;
                    model.PathChanged += this.OnModelChanged;
                }
                else
                {
                    model.Common.TotalChanged -= this.OnModelChanged;
                    model.Common.ProcessedChanged -= this.OnModelChanged;
                    model.PathChanged -= this.OnModelChanged;
                }
            }
        }

        /// <summary>
        /// Raises the model changed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        private void OnModelChanged<T>(object sender, T e)
        {
            this.OnPropertyChanged(nameof(this.Model));
        }
    }
}

/*
 * Binds the configurations status page. Setting Model builds the view model from the model and
 * this page's own download progress. IsProlonged and its change event pass straight through to
 * that progress object. IsFirstStart reads and writes the model, so Model must be set first.
 */
using System;
using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Configurations.Status
{
    /// <summary>
    /// The configurations status page: the state, the download progress and Try Again.
    /// </summary>
    public partial class View : UserControl
    {
        private Model model;

        public View()
        {
            this.InitializeComponent();
        }

        public Model Model
        {
            get
            {
                return this.model;
            }
            set
            {
                // Each set builds a new view model, even for the same model. The getter returns
                // the model, not the DataContext.
                this.DataContext = Factory.ViewModel(this.model = value, this.DownloadProgress);
            }
        }

        /// <summary>
        /// Created once with the view and passed to every view model built from Model.
        /// </summary>
        public Background.Model DownloadProgress { get; } = new Background.Model();

        public bool IsFirstStart
        {
            get
            {
                // Throws NullReferenceException while Model is unset. The setter below does the
                // same.
                return this.Model.IsFirstStart;
            }
            set
            {
                this.Model.IsFirstStart = value;
            }
        }

        public bool IsProlonged
        {
            get
            {
                return this.DownloadProgress.IsProlonged;
            }
            set
            {
                this.DownloadProgress.IsProlonged = value;
            }
        }

        /// <summary>
        /// Handlers are stored on DownloadProgress, so they see every change to its IsProlonged,
        /// whoever sets it.
        /// </summary>
        public event EventHandler<bool> IsProlongedChanged
        {
            add
            {
                this.DownloadProgress.IsProlongedChanged += value;
            }

            remove
            {
                this.DownloadProgress.IsProlongedChanged -= value;
            }
        }
    }
}

namespace SelreVik.ModStation.Background.Configurations
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using Dravaza;
    using Exception = System.Exception;
    using ModStation = global::SelreVik.ModStation;
    using Dravaza.Application.Background;
    using static Dravaza.Logger;

    using ModStation.Configuration;
    using ModStation.Configuration.Model;

    /// <summary>
    /// Loader.
    /// </summary>
    public class Loader : Worker
    {
        /// <summary>
        /// The data.
        /// </summary>
        public Configurations Data;

        /// <summary>
        /// The status.
        /// </summary>
        protected Model Status;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelreVik.ModStation.Background.Configurations.Loader"/> class.
        /// </summary>
        public Loader() : base("Configurations.Loader")
        {
        }

        /// <summary>
        /// Run the specified status.
        /// </summary>
        /// <param name="status">Status.</param>
        public void Run(Model status)
        {
            // Previous data is dropped so Storage.Model reads null until this load completes.
            this.Data = null;
            this.Status = status;
            this.Run();

            return;
        }

        /// <summary>
        /// Raises the work event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            this.Status.State = Model.States.Loading;

            using (new Buffered())
            {
                e.Result = this.Load();
                e.Cancel = this.IsCancelled;
            }

            return;
        }

        /// <summary>
        /// Raises the completed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                this.Data = e.Result as Configurations;
                // Downloaded (the UI then takes the model) only when not cancelled and
                // deserialization returned data.
                this.Status.State = !e.Cancelled && this.Data != null ? Model.States.Downloaded : Model.States.LoadError;
            }
            catch (Exception exception)
            {
                Log((new ApplyFailed(ModStation.Web.Host.Cache.Url, exception)));
                this.Status.State = Model.States.LoadError;
            }

            return;
        }

        /// <summary>
        /// Load this configuration.
        /// </summary>
        /// <returns>The load.</returns>
        private Configurations Load()
        {
            Configurations result = null;

            try
            {
                // A locked cache means a download or install is writing it, so loading is refused.
                if (ModStation.Configuration.Storage.Raw.Storage.Cache.Locker.IsLocked)
                {
                    throw new CacheIsLocked();
                }

                result = ModStation.Configuration.Storage.Configurations.Deserialize();
            }
            catch (Exception exception)
            {
                // Any failure is logged and yields null, which is reported as LoadError.
                Log((new LoadFailed(exception)));
                result = null;
            }

            return result;
        }
    }
}

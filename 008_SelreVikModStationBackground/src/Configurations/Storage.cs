namespace SelreVik.ModStation.Background.Configurations
{
    using Dravaza;
    using ModStation = global::SelreVik.ModStation;

    using ModStation.Web;

    /// <summary>
    /// Storage.
    /// </summary>
    public static class Storage
    {
        /// <summary>
        /// The loader.
        /// </summary>
        private static Loader loader = new Loader();

        /// <summary>
        /// The downloader.
        /// </summary>
        private static Downloader downloader = new Downloader();

        /// <summary>
        /// The updater.
        /// </summary>
        private static Updater updater = new Updater();

        /// <summary>
        /// The shared.
        /// </summary>
        private static Shared shared = new Shared();

        /// <summary>
        /// Gets the model.
        /// </summary>
        /// <value>The data.</value>
        public static ModStation.Configuration.Model.Configurations Model
        {
            get
            {
                // Null until a load succeeds, and again while a new load runs.
                return loader.Data;
            }
        }

        /// <summary>
        /// Load the specified status.
        /// </summary>
        /// <param name="status">Status.</param>
        public static void Load(Model status)
        {
            // Each call restarts the shared loader, so the data stays null until the new load
            // finishes.
            loader.Run(status);

            return;
        }

        /// <summary>
        /// Download the specified settings and status.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <param name="downloadProgress">Download progress.</param>
        public static void Download(Model status,
                                    ModStation.Background.Model downloadProgress)
        {
            downloader.Run(status, downloadProgress);

            return;
        }

        /// <summary>
        /// Update the configurations.
        /// </summary>
        /// <param name="configurations">Configurations.</param>
        /// <param name="status">Status.</param>
        /// <param name="downloadProgress">Download progress.</param>
        public static void Update(ModStation.Configuration.Model.Configurations configurations,
                                  Model status,
                                  ModStation.Background.Model downloadProgress)
        {
            // Updates go through one shared updater for every caller.
            updater.Run(configurations, status, downloadProgress);

            return;
        }

        /// <summary>
        /// Share the specified status and downloadProgress.
        /// </summary>
        /// <param name="status">Status.</param>
        /// <param name="downloadProgress">Download progress.</param>
        public static void Share(Model status,
                                 ModStation.Background.Model downloadProgress)
        {
            // Sharing goes through one shared worker for every caller.
            shared.Run(status, downloadProgress);

            return;
        }
    }
}

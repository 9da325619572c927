namespace SelreVik.ModStation.Background.Modifications
{
    using System.Collections.Generic;

    using Dravaza;
    using ModStation = global::SelreVik.ModStation;

    using ModStation.Engine.Model;
    using ModStation.Engine.Storage;

    using ModStation.Modification;

    /// <summary>
    /// Storage.
    /// </summary>
    public static class Storage
    {
        /// <summary>
        /// The installer.
        /// </summary>
        private static Installer installer = new Installer();

        /// <summary>
        /// Install the specified client, actualVersions, status and downloadProgress.
        /// </summary>
        /// <param name="client">Client.</param>
        /// <param name="actualVersions">Actual versions.</param>
        /// <param name="status">Status.</param>
        /// <param name="downloadProgress">Download progress.</param>
        public static void Install(Client client,
                                   HashSet<string> actualVersions,
                                   Model status,
                                   ModStation.Background.Model downloadProgress)
        {
            // Installs run on the shared background installer; the status and progress models
            // receive the results.
            installer.Run(client, actualVersions, status, downloadProgress);

            return;
        }
    }
}

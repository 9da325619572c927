/*
 * Keeps one shared instance of each application worker, so every call reuses the same repairer,
 * checker or downloader and passes its models straight to that worker's Run.
 */
namespace SelreVik.ModStation.Background.Application
{
    using Engine.Model;

    public static class Storage
    {
        private static Repairer repairer = new Repairer();
        private static Checker checker = new Checker();
        private static Downloader downloader = new Downloader();

        public static void Repair(Model status, Clients clients)
        {
            repairer.Run(status, clients);
        }

        public static void Check(Model status)
        {
            checker.Run(status);
        }

        public static void Download(Model status, Background.Model downloadProgress)
        {
            downloader.Run(status, downloadProgress);
        }
    }
}

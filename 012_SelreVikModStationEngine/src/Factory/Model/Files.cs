/*
 * Lists every file under a subfolder of the configuration cache, recursing depth-first and storing
 * each path in normalized form.
 */
using System.IO;
using Path = Dravaza.Factory.Path;
using EngineFiles = SelreVik.ModStation.Engine.Model.Files;
using ConfigurationStorage = SelreVik.ModStation.Configuration.Storage;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Files
    {
        public static EngineFiles Generate(string subPath = null)
        {
            var files = new EngineFiles();
            // A null subPath is passed straight to Combine, so the cache root itself may be
            // scanned.
            CollectFiles(ConfigurationStorage.Raw.Storage.Cache.Combine(subPath), files);
            return files;
        }

        private static void CollectFiles(string path, EngineFiles files)
        {
            // Directory.GetFiles throws when the folder does not exist, and that exception reaches
            // the caller.
            foreach (var file in Directory.GetFiles(path))
            {
                files.Add(Path.Normalize(file));
            }
            foreach (var subPath in Directory.GetDirectories(path))
            {
                CollectFiles(subPath, files);
            }
        }
    }
}

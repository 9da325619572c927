/*
 * Static helpers that pass a client's extensions folder to the Dravaza backup routines (a null
 * client or Extensions passes null), plus a filter that picks out version subfolders no longer in
 * use.
 */
namespace SelreVik.ModStation.Engine.Storage
{
    static public class Modifications
    {
        static public void Backup(Model.Client client)
        {
            Dravaza.Storage.Backups.Backup(client?.Extensions?.FullPath);
        }

        static public void Restore(Model.Client client)
        {
            Dravaza.Storage.Backups.Restore(client?.Extensions?.FullPath);
        }

        static public void Apply(Model.Client client)
        {
            Dravaza.Storage.Backups.Apply(client?.Extensions?.FullPath);
        }

        /// <summary>
        /// Returns the subfolders of path whose own name is not in actualVersions, compared with
        /// that set's comparer; a null or empty path gives an empty array, and for any other path
        /// actualVersions must not be null.
        /// </summary>
        static string[] SelectObsoleteVersionFolders(string path, System.Collections.Generic.HashSet<string> actualVersions)
        {
            var result = new System.Collections.Generic.List<string>();
            if (!string.IsNullOrEmpty(path))
            {
                string[] versions = System.IO.Directory.GetDirectories(path);
                foreach (string version in versions)
                {
                    string name = System.IO.Path.GetFileName(version);
                    if (!actualVersions.Contains(name))
                    {
                        result.Add(version);
                    }
                }
            }
            return result.ToArray();
        }
    }
}

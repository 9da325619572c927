/*
 * Selects the build with the highest version under a bin folder. Each numeric build folder is
 * loaded with the Folders pairs and kept when its version beats the best so far, starting from
 * Version.Zero; a folder that throws is skipped. When none wins, CannotDetectVersion names the
 * path and the folders that loaded.
 */
using System.Collections.Generic;
using System.IO;

namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Executables
        {
            public static Model.Executables Load(string path)
            {
                return Storage.Executables.Load(path, Folders);
            }

            public static Model.Executables MaximumVersion(string path)
            {
                Model.Executables result = null;
                var version = Dravaza.Version.Zero;

                var folders = new List<string>();
                foreach (var subPath in Binary.CollectPaths(path))
                {
                    try
                    {
                        var executables = Load(subPath);
                        // The name is recorded right after Load, so a folder whose version step
                        // then throws is still listed in the error message.
                        folders.Add(Path.GetFileName(subPath));

                        var currentVersion = Dravaza.Version.Generate(executables.Version);
                        // Strict comparison keeps the first folder found on a tie, and a version
                        // equal to Zero is never chosen.
                        if (currentVersion > version)
                        {
                            version = currentVersion;
                            result = executables;
                        }
                    }
                    catch {}
                }

                if (result == null)
                {
                    throw new CannotDetectVersion(path, string.Join(", ", folders));
                }

                return result;
            }

            public static IEnumerable<KeyValuePair<string, string>> Folders = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("bin64", "SelreVik64.exe"),
                new KeyValuePair<string, string>("bin32", "SelreVik32.exe"),
                new KeyValuePair<string, string>(string.Empty, Executable.FileName)
            };
        }
    }
}

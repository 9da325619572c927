/*
 * Lists the build folders directly under a path: only subfolders whose names parse as integers,
 * such as "bin/1234" but not "bin/bin64", are kept, each normalized.
 */
using System.Collections.Generic;
using System.IO;

namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Binary
        {
            public const string FolderName = "bin";

            public static string[] CollectPaths(string path)
            {
                var paths = new List<string>();
                // Directory.GetDirectories throws if the path does not exist, and the order it
                // returns is not guaranteed to be sorted.
                foreach (var candidate in Directory.GetDirectories(path))
                {
                    if (int.TryParse(Path.GetFileName(candidate), out var buildNumber))
                    {
                        paths.Add(Factory.Path.Normalize(candidate));
                    }
                }
                return paths.ToArray();
            }
        }
    }
}

/*
 * Lists every file under a directory tree as a raw File entry that holds its path relative to that
 * directory and its length in bytes.
 */
namespace SelreVik.Storage.Model.Raw
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Dravaza;

    using File = SelreVik.Model.Raw.File;
    using Path = Dravaza.Factory.Path;

    public static class Files
    {
        public static List<File> Deserialize(string path)
        {
            List<File> result = new List<File>();

            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(path);
                // Walks all subdirectories; any failure, such as a missing directory or a null
                // path, stops the walk, is logged, and returns the entries collected so far.
                foreach (FileInfo fileInfo in directoryInfo.EnumerateFiles("*", SearchOption.AllDirectories))
                {
                    // Strips the root by character count, so path must have the same form FullName
                    // uses; for example, root C:\game and file C:\game\data\a.pak give \data\a.pak
                    // before Normalize.
                    string name = Path.Normalize(fileInfo.FullName.Remove(0, path.Length));
                    result.Add(new File { Name = name, Size = fileInfo.Length });
                }
            }
            catch (System.Exception exception)
            {
                Logger.Log(new System.Exception(path, exception));
            }

            return result;
        }
    }
}

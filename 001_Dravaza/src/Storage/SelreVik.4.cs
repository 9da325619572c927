/*
 * Gives the full path of paths.xml inside a given folder by joining the two.
 */
using Dravaza.Factory;

namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Paths
        {
            public const string FileName = "paths.xml";

            public static string FullPath(string path)
            {
                return Factory.Path.Combine(path, Paths.FileName);
            }
        }
    }
}

/*
 * Builds the extensions model for a folder through Factory.Extensions.Generate and logs the path
 * it resolved before returning it.
 */
using System.IO;

namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Extensions
        {
            public static Model.Extensions Load(string path)
            {
                var extensions = Factory.Extensions.Generate(path);
                Logger.Log($"[Extensions][Load]{extensions.Path}");
                return extensions;
            }
        }
    }
}

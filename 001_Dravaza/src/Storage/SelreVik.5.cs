/*
 * Loads a client for a caller-named platform by forwarding both arguments to the GameCenter
 * loader.
 */
namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Custom
        {
            public static Model.Client Load(string platform, string path)
            {
                return GameCenter.SelreVik.Load(platform, path);
            }
        }
    }
}

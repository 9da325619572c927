using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch.Factory
{
    using Model;

    public static class Patch
    {
        /// <summary>
        /// Path is the patch file's, so errors from this patch name it.
        /// </summary>
        public static Model.Patch Generate(string path, XElement root)
        {
            return new Model.Patch()
            {
                Path = path,
                Root = root,
            };
        }
    }
}

using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch.Factory
{
    using Model;

    public static class Patch
    {
        /// <summary>
        /// Path is left unset, so errors from this patch carry a null path.
        /// </summary>
        public static Model.Patch Generate(XElement root)
        {
            return new Model.Patch()
            {
                Root = root,
            };
        }
    }
}

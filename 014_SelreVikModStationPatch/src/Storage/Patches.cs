/*
 * Reads a patch file and builds its Model.Patches; read failures raise CannotLoadFile.
 */
using System.Xml.Linq;

namespace SelreVik.ModStation.Patch.Storage
{
    using Model;
    using Factory;

    public static class Patches
    {
        public static Model.Patches Load(string path)
        {
            var original = XDocument.Load(path);

            var patches = Factory.Patches.Generate(path, original);

            return patches;
        }
    }
}

/*
 * Wraps a loaded XML tree and its file path in a Model.Document, which Engine.Patch edits and
 * Storage writes back.
 */
using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch.Factory
{
    using Model;

    public static class Document
    {
        public static Model.Document Generate(string path, XDocument original)
        {
            return new Model.Document()
            {
                Path = path,
                Original = original
            };
        }
    }
}

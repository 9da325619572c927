/*
 * Loads a target file into a Model.Document and saves it back to its Path. Without an encoding
 * name, Load detects one from the file.
 */
using System.Xml.Linq;

namespace SelreVik.ModStation.Patch.Storage
{
    using Model;

    public static class Document
    {
        public static Model.Document Load(string path, string encodingName = null)
        {
            return Factory.Document.Generate(path, XDocument.Load(path, encodingName));
        }

        public static void Save(Model.Document document, string encodingName = null)
        {
            XDocument.Save(document.Original, document.Path, encodingName);
        }
    }
}

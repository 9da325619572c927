/*
 * Builds a Model.Patches from a loaded patch file, recording its encoding name, path and tree.
 * Each XDocuments/XDocument element becomes a Model.Patch that shares the file path. A file with
 * no such element throws XElementsNotFound, naming the XPath and the file.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Dravaza;

namespace SelreVik.ModStation.Patch.Factory
{
    using Model;

    public static class Patches
    {
        public static Model.Patches Generate(string path, XDocument document)
        {
            var container = new Model.Patches
            {
                Encoding = Dravaza.Encoder.Name.Select(document),
                Path = path,
                Original = document
            };

            foreach (var element in Select(path, document))
            {
                container.Add(Patch.Generate(path, element));
            }

            return container;
        }

        private static IEnumerable<XElement> Select(string path, XDocument document)
        {
            // Evaluated from the document node, so XDocuments must be the root element and the
            // entries its direct children.
            var xpath = $"{Model.Patches.XDocumentsName}/{Model.Patches.XDocumentName}";
            var elements = document.XPathSelectElements(xpath);

            var count = elements?.Count() ?? 0;
            if (count == 0)
            {
                throw new XElementsNotFound(xpath, path);
            }

            return elements;
        }
    }
}

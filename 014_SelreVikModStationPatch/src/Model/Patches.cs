/*
 * Holds every Model.Patch from one patch file, along with that file's encoding name, path and
 * parsed tree.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch.Model
{
    public class Patches : List<Patch>
    {
        public const string XDocumentsName = "XDocuments";
        public const string XDocumentName = "XDocument";

        public string Encoding { get; set; }

        public string Path { get; set; }

        public XDocument Original { get; set; }
    }
}

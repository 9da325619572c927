/*
 * Pairs a target XML tree with the file path it saves to.
 */
using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch.Model
{
    public class Document
    {
        public string Path { get; set; }

        public XDocument Original { get; set; }
    }
}

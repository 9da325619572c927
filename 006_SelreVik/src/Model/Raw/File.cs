/*
 * Serializable file entry made of a name and a size, both XML attributes.
 */
namespace SelreVik.Model.Raw
{
    using System.Xml.Serialization;

    public class File
    {
        [XmlAttribute] public string Name { get; set; }

        [XmlAttribute] public long Size { get; set; }
    }
}

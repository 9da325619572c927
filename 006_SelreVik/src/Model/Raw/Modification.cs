/*
 * Serializable record of a modification: a name, an optional enabled flag kept as text, and two
 * transaction values, all stored as XML attributes.
 */
namespace SelreVik.Model.Raw
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Modification
    {
        [XmlAttribute] public string Name { get; set; }

        [XmlAttribute, DefaultValue(null)] public string Enabled { get; set; }

        [XmlAttribute] public string PackageTransactions { get; set; }

        [XmlAttribute] public string PatchTransaction { get; set; }
    }
}

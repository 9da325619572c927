/*
 * Serializable record of one client: whether it is active, its path, and optional lists of
 * modifications and files, stored as XML attributes and arrays.
 */
namespace SelreVik.Model.Raw
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Client
    {
        [XmlAttribute, DefaultValue(false)] public bool IsActive { get; set; }

        [XmlAttribute] public string Path { get; set; }

        /// <summary>
        /// With IsNullable set, a null list is written as a nil element instead of being left out.
        /// </summary>
        [XmlArray(IsNullable = true), XmlArrayItem("Modification"), DefaultValue(null)]
        public List<Modification> Modifications { get; set; }

        [XmlArray(IsNullable = true), XmlArrayItem("File"), DefaultValue(null)]
        public List<File> Files { get; set; }
    }
}

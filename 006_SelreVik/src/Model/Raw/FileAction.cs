/*
 * File entry that also carries the text of a hash rule, which is parsed later into a rule value.
 */
namespace SelreVik.Model.Raw
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class FileAction : File, ICloneable
    {
        [XmlAttribute, DefaultValue(null)] public string Action { get; set; }

        /// <summary>
        /// Copies all three properties; the strings cannot change in place, so the copy stands on
        /// its own.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}

/*
 * Serialized form of one configuration: an item tree plus a Version attribute and a list of
 * hash-code rules, each written as a File element.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;

using RawFileAction = SelreVik.Model.Raw.FileAction;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Configuration: Item
    {
        [XmlAttribute]
        [DefaultValue(null)]
        public string Version { get; set; }

        [XmlArray(IsNullable = true)]
        [XmlArrayItem("File")]
        public List<RawFileAction> HashCodeRules { get; set; }

        public override object Clone()
        {
            // Each collection goes through the Clone overload for its type; Version, Kind, Name
            // and Enabled are copied as values.
            var result = new Configuration
            {
                Version = Version,
                Kind = Kind,
                Name = Name,
                Enabled = Enabled,
                HashCodeRules = this.Clone(HashCodeRules),
                Items = this.Clone(Items),
                Paths = this.Clone(Paths),
                Patches = this.Clone(Patches)
            };

            return result;
        }

        public override bool Equals(object obj)
        {
            var o = obj as Configuration;
            if(o == null)
            {
                return false;
            }

            // Needs the other object to be a Raw.Configuration, then adds Version to the base
            // comparison.
            return base.Equals(obj) && o.Version == Version;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode() ^ (Version?.GetHashCode() ?? int.MaxValue);
        }
    }
}

/*
 * Serialized texts of one item in one language, all stored as XML attributes, with value equality
 * over every field.
 */
using System;

using System.ComponentModel;

using System.Xml.Serialization;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Localization: ICloneable
    {
        [XmlAttribute]
        public string Language { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Url { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Movie { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Preview { get; set; }
        
        [XmlAttribute]
        public string Description { get; set; }

        public object Clone()
        {
            // A shallow copy is enough, because all members are strings.
            return MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            var o = obj as Localization;
            if(o == null)
            {
                return false;
            }

            // Every field must match, Language included, and null equals null.
            return o.Language == Language && o.Name == Name && o.Url == Url && o.Movie == Movie && o.Preview == Preview && o.Description == Description;
        }

        public override int GetHashCode()
        {
            // Null fields contribute int.MaxValue, so equal objects always hash alike.
            return (Language?.GetHashCode() ?? int.MaxValue) ^ (Name?.GetHashCode() ?? int.MaxValue) ^ (Url?.GetHashCode() ?? int.MaxValue) ^ (Movie?.GetHashCode() ?? int.MaxValue) ^ (Preview?.GetHashCode() ?? int.MaxValue) ^ (Description?.GetHashCode() ?? int.MaxValue);
        }
    }
}

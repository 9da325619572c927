/*
 * Realm-tagged text value, serialized as an optional Realm attribute with the value as element
 * text, with shallow cloning and value equality on realm and value.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class RealmValue : ICloneable
    {
        [XmlAttribute]
        [DefaultValue(null)]
        public string Realm { get; set; }

        [XmlText]
        public string Value { get; set; }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }

        /// <summary>
        /// Equality only holds against a value of the same type (Path or Patch).
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var path = obj as RealmValue;
            // A failed cast leaves path null, and null never equals GetType(), so objects that are
            // not RealmValue fall out here as well.
            if (path?.GetType() != GetType())
            {
                return false;
            }

            return path.Realm == this.Realm
                && path.Value == this.Value
                ;
        }

        public override int GetHashCode()
        {
            // Null parts hash as int.MaxValue, consistent with Equals treating two nulls as equal.
            return (this.Realm?.GetHashCode() ?? int.MaxValue) ^ (this.Value?.GetHashCode() ?? int.MaxValue);
        }
    }
}

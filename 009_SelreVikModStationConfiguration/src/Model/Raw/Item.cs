/*
 * Raw XML form of a configuration item: kind, name, enabled text, and optional nested items, paths
 * and patches, with value-style cloning, equality and hashing. Clone copies each of the three
 * lists element by element through the element's own Clone and keeps null lists null. Equality and
 * hashing compare kind, name and the three lists in order, and treat a null list like an empty
 * one. Enabled takes no part in either.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Item : ICloneable
    {
        /// <summary>
        /// DefaultValue lets the XML serializer omit Kind when it is AND.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(FormKind.Default)]
        public FormKind Kind { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Name { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Enabled { get; set; }

        /// <summary>
        /// With IsNullable false, a null list writes no element at all rather than an element
        /// marked nil.
        /// </summary>
        [XmlArray(IsNullable = false)]
        [XmlArrayItem("Item")]
        public List<Item> Items { get; set; }

        [XmlArray(IsNullable = false)]
        [XmlArrayItem("Path")]
        public List<Path> Paths { get; set; }

        [XmlArray(IsNullable = false)]
        [XmlArrayItem("Patch")]
        public List<Patch> Patches { get; set; }

        public virtual object Clone()
        {
            return new Item
            {
                Kind    = this.Kind,
                Name    = this.Name,
                Enabled = this.Enabled,
                Items   = this.Clone(this.Items),
                Paths   = this.Clone(this.Paths),
                Patches = this.Clone(this.Patches),
            };
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var item = obj as Item;
            if (item == null)
            {
                return false;
            }

            return item.Kind == this.Kind
                && item.Name == this.Name
                && this.Equals(item.Items, this.Items)
                && this.Equals(item.Paths, this.Paths)
                && this.Equals(item.Patches, this.Patches)
                ;
        }

        public override int GetHashCode()
        {
            // XOR makes equal items hash alike, but list order does not affect the result and two
            // equal elements cancel each other. A null Name contributes int.MaxValue.
            return this.Kind.GetHashCode()
                ^ (this.Name?.GetHashCode() ?? int.MaxValue)
                ^ this.GetHashCode(this.Items)
                ^ this.GetHashCode(this.Paths)
                ^ this.GetHashCode(this.Patches)
                ;
        }

        protected List<T> Clone<T>(List<T> values)
            where T : ICloneable
        {
            if (values == null)
            {
                return null;
            }

            List<T> result = new List<T>();
            foreach (var value in values)
            {
                result.Add((T)value.Clone());
            }

            return result;
        }

        protected bool Equals<T>(List<T> values1, List<T> values2)
        {
            // Counts are compared with null read as zero. For example, null against an empty list
            // returns true, and null against a one-element list returns false.
            if ((values1?.Count ?? 0) != (values2?.Count ?? 0))
            {
                return false;
            }

            if (values1 != null && values2 != null)
            {
                for (int index = 0; index < values1.Count; index++)
                {
                    // Elements are compared position by position, so the same elements in another
                    // order are unequal.
                    if (!values1[index].Equals(values2[index]))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        protected int GetHashCode<T>(List<T> values)
        {
            // Starting from int.MaxValue gives null and empty lists the same hash, matching
            // Equals.
            int hashCode = int.MaxValue;
            if (values != null)
            {
                foreach (var value in values)
                {
                    hashCode ^= value.GetHashCode();
                }
            }

            return hashCode;
        }

        #region Specific Types

        /// <summary>
        /// Default is an alias of AND, so both names share one value; the UI names AND CheckBox
        /// and OR RadioButton.
        /// </summary>
        public enum FormKind
        {
            AND,
            OR,

            Default = AND,

            RadioButton = OR,
            CheckBox = AND,
        }

        #endregion // Specific Types
    }
}

/*
 * Serialized localization catalogue: a Version attribute and a list of named items. Each item
 * holds default texts and a list of per-language Localization entries. Find looks items up by
 * Name, while Equals and GetHashCode compare the whole catalogue. Clone copies every level, so
 * only immutable strings are shared with the source.
 */
using System;
using System.Linq;

using System.ComponentModel;

using System.Collections.Generic;
using System.Xml.Serialization;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Localizations: List<Localizations.Item>, ICloneable
    {
        [XmlAttribute]
        [DefaultValue(null)]
        public string Version { get; set; }

        public object Clone()
        {
            // Version is copied and each item is cloned through Item.Clone.
            var result = new Localizations()
            {
                Version = Version
            };

            foreach(var entity in this)
            {
                result.Add((Item) entity.Clone());
            }

            return result;
        }

        public Localizations.Item Find(string name)
        {
            // Linear search returning the first item whose Name matches exactly, or null; later
            // items with the same name are not reachable here.
            return this.Where(item => item.Name == name).FirstOrDefault();
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            var o = obj as Localizations;
            if(o == null)
            {
                return false;
            }

            // Version must match before entries are compared pairwise in order, so the same items
            // reordered make the catalogues unequal.
            if(o.Version != Version)
            {
                return false;
            }

            if(o.Count != Count)
            {
                return false;
            }

            for(int i = 0; i < Count; i++)
            {
                if(!this[i].Equals(o[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Starts from Version's hash, or int.MaxValue, then XORs in each item's hash, so
            // reordering leaves the hash unchanged while Equals still separates such lists.
            int result = Version?.GetHashCode() ?? int.MaxValue;
            foreach(var item in this)
            {
                result ^= item.GetHashCode();
            }

            return result;
        }
        
        /// <summary>
        /// Default texts for one name plus its per-language entries, sortable by Name.
        /// </summary>
        public class Item: ICloneable, IComparable<Item>
        {
            [XmlAttribute]
            public string Name { get; set; }

            [XmlAttribute]
            [DefaultValue(null)]
            public string Url { get; set; }

            [XmlAttribute]
            [DefaultValue(null)]
            public string Movie { get; set; }

            [XmlAttribute]
            public string Author { get; set; }

            [XmlAttribute]
            [DefaultValue(null)]
            public string Preview { get; set; }

            /// <summary>
            /// With IsNullable false, a null list is written as no element at all.
            /// </summary>
            [XmlArray(IsNullable = false)]
            [XmlArrayItem("Localization")]
            public List<Localization> Localizations { get; set; }
 
            /// <summary>
            /// A null Localizations list, as read from an entry with none, stays null.
            /// </summary>
            public object Clone()
            {
                List<Localization> localizations = null;
                if(Localizations != null)
                {
                    localizations = new List<Localization>();
                    foreach(var localization in Localizations)
                    {
                        localizations.Add((Localization) localization.Clone());
                    }
                }

                return new Item()
                {
                    Name = Name,
                    Url = Url,
                    Movie = Movie,
                    Author = Author,
                    Preview = Preview,
                    Localizations = localizations
                };
            }

            public int CompareTo(Item item)
            {
                // String.CompareTo compares by the current culture, so sort order can vary with
                // culture: "a" sorts before "B" under most cultures, while ordinal order puts "B"
                // first.
                return Name.CompareTo(item.Name);
            }

            public override bool Equals(object obj)
            {
                if(obj == null)
                {
                    return false;
                }

                var o = obj as Item;
                if(o == null)
                {
                    return false;
                }

                // The default texts are checked one by one, then the localization lists in order.
                if(o.Name != Name)
                {
                    return false;
                }

                if(o.Url != Url)
                {
                    return false;
                }

                if(o.Movie != Movie)
                {
                    return false;
                }

                if(o.Author != Author)
                {
                    return false;
                }

                if(o.Preview != Preview)
                {
                    return false;
                }

                // A null Localizations list counts as empty.
                if((o.Localizations?.Count ?? 0) != (Localizations?.Count ?? 0))
                {
                    return false;
                }

                // Reached only with equal counts, so whenever this list has entries,
                // o.Localizations has an element at each index.
                for(int i = 0; i < (Localizations?.Count ?? 0); i++)
                {
                    if(!Localizations[i].Equals(o.Localizations[i]))
                    {
                        return false;
                    }
                }

                return true;
            }

            public override int GetHashCode()
            {
                // Null default texts hash as int.MaxValue before the per-language entries are
                // XORed in.
                int result = (Name?.GetHashCode() ?? int.MaxValue) ^ (Url?.GetHashCode() ?? int.MaxValue) ^ (Movie?.GetHashCode() ?? int.MaxValue) ^ (Author?.GetHashCode() ?? int.MaxValue) ^ (Preview?.GetHashCode() ?? int.MaxValue);
                // A null Localizations list is allowed here, as in Equals and Clone.
                if(Localizations != null)
                {
                    foreach(var entry in Localizations)
                    {
                        result ^= entry.GetHashCode();
                    }
                }

                return result;
            }
        }
    }
}

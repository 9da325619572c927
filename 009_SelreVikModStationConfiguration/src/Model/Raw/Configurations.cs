/*
 * Serialized index of available configurations, where each entry carries a version, a transaction
 * count and per-realm release dates. The list holds the nested Configuration type, not
 * Raw.Configuration. Model.Configurations compares its configurations with an index of this kind
 * entry by entry.
 */
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Linq;
using System;
using System.ComponentModel;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Configurations: List<Configurations.Configuration>, ICloneable
    {
        public object Clone()
        {
            // Each entry is cloned through its own Clone, releases included.
            var result = new Configurations();
            foreach(var entry in this)
            {
                result.Add((Configuration) entry.Clone());
            }

            return result;
        }

        public Configuration this[string version]
        {
            get 
            {
                // First entry whose version matches, or null when none does, so a repeated version
                // is hidden behind its first entry.
                return this.Where(configuration => configuration.Version == version).FirstOrDefault();
            }
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            var o = obj as Configurations;
            if(o == null)
            {
                return false;
            }

            if(o.Count != Count)
            {
                return false;
            }

            // Order matters: the same entries in another order are not equal.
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
            // XOR from int.MaxValue, so order does not affect the hash and equal lists hash alike.
            int result = int.MaxValue;
            foreach(var entity in this)
            {
                result ^= entity.GetHashCode();
            }

            return result;
        }

        /// <summary>
        /// One realm's release: Realm as an attribute and the release date as the element's text.
        /// </summary>
        public class Release: ICloneable
        {
            [XmlAttribute]
            public string Realm { get; set; }

            [XmlText]
            public System.DateTime ReleaseDate { get; set; }

            /// <summary>
            /// Not serialized and not part of Equals or GetHashCode, though Clone copies it.
            /// </summary>
            [XmlIgnore]
            public DateTime ExpectedDate { get; set; }

            public object Clone()
            {
                return new Release()
                {
                    Realm = Realm,
                    ReleaseDate = ReleaseDate,
                    ExpectedDate = ExpectedDate
                };
            }

            public override bool Equals(object obj)
            {
                if(obj == null)
                {
                    return false;
                }

                var o = obj as Release;
                if(o == null)
                {
                    return false;
                }

                // Realms must match exactly, including case and null, before the dates are
                // compared.
                if(o.Realm == Realm)
                {
                    return o.ReleaseDate.Equals(ReleaseDate);
                }

                return false;
            }

            public override int GetHashCode()
            {
                // A null Realm contributes int.MaxValue, as Equals allows it.
                return (Realm?.GetHashCode() ?? int.MaxValue) ^ ReleaseDate.GetHashCode();
            }
        }

        /// <summary>
        /// Release entries of one configuration, compared in order, element by element.
        /// </summary>
        public class Releases: List<Release>, ICloneable
        {
            public object Clone()
            {
                var result = new Releases();
                foreach(var entry in this)
                {
                    result.Add((Release) entry.Clone());
                }

                return result;
            }

            public override bool Equals(object obj)
            {
                if(obj == null)
                {
                    return false;
                }

                var o = obj as Releases;
                if(o == null)
                {
                    return false;
                }

                if(Count != o.Count)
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
                int result = int.MaxValue;
                foreach(var entry in this)
                {
                    result ^= entry.GetHashCode();
                }

                return result;
            }
        }

        /// <summary>
        /// One index entry; Transactions is a count that the model checks against its own list of
        /// transactions.
        /// </summary>
        public class Configuration: ICloneable
        {
            [XmlAttribute]
            [DefaultValue(null)]
            public string Version { get; set; }

            [XmlAttribute]
            public int Transactions { get; set; }

            /// <summary>
            /// With IsNullable false, a null Releases list is written as no element at all.
            /// </summary>
            [XmlArray(IsNullable = false)]
            [XmlArrayItem("Release")]
            public Releases Releases { get; set; }

            public object Clone()
            {
                // Releases are copied one by one into a new list, so Releases must be set before
                // cloning.
                var releases = new Releases();
                foreach(var release in Releases)
                {
                    releases.Add((Release) release.Clone());
                }

                return new Configuration()
                {
                    Version = Version,
                    Transactions = this.Transactions,
                    Releases = releases
                };
            }

            public override bool Equals(object obj)
            {
                if(obj == null)
                {
                    return false;
                }

                var o = obj as Configuration;
                if(o == null)
                {
                    return false;
                }

                // Version, transaction count and the release list, in order, must all agree.
                return o.Version == Version && o.Transactions == Transactions && Releases.Equals(o.Releases);
            }

            public override int GetHashCode()
            {
                return (Version?.GetHashCode() ?? int.MaxValue) ^ Transactions.GetHashCode() ^ Releases.GetHashCode();
            }
        }
    }
}

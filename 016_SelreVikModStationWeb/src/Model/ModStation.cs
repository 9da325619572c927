/*
 * XML model of the root document: a list of configurations, each with a version, an availability
 * flag, a setup package and a cache URL, plus version lookup over that list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace SelreVik.ModStation.Web.Model
{
    public class ModStation
    {
        public class Setup
        {
            [XmlAttribute]
            public string Version { get; set; }
            [XmlAttribute]
            public string Url { get; set; }
            [XmlAttribute]
            public long Size { get; set; }
        }

        public class Cache
        {
            [XmlAttribute]
            public string Url { get; set; }
        }

        public class Configuration
        {
            [XmlAttribute]
            public string Available { get; set; }

            [XmlAttribute]
            public string Version { get; set; }
            public Setup Setup { get; set; }
            public Cache Cache { get; set; }

            // all configurations are available by default
            [XmlIgnore]
            public bool IsAvailable
            {
                get
                {
                    bool result;
                    if (!bool.TryParse(Available, out result))
                    {
                        result = true;
                    }

                    return result;
                }
            }
        }

        /// <summary>
        /// The list is serialized as a nullable array whose items are named "Configuration".
        /// </summary>
        [XmlArray(IsNullable = true)]
        [DefaultValue(null)]
        [XmlArrayItem("Configuration")]
        public List<Configuration> Configurations { get; set; }

        /// <summary>
        /// An empty version, or one that no entry matches, yields the first configuration, and an
        /// empty list yields null. Duplicate versions resolve to the first matching entry.
        /// </summary>
        public Configuration this[string version]
        {
            get
            {
                // version request ?
                if (!string.IsNullOrEmpty(version))
                {
                    // version
                    var result = Configurations.Where(configuration => configuration.Version == version).FirstOrDefault();
                    if (result == null)
                    {
                        // default
                        return Configurations.FirstOrDefault();
                    }
                    return result;
                }

                // default
                return Configurations.FirstOrDefault();
            }
        }
    }
}

/*
 * Reads and writes one version's ".Localizations" file in the cache. The items sit inside a
 * Wrapper whose root element is "Configuration", carrying a Version attribute, and each entry is
 * written as an "Item" element; reading copies the version back onto the list. A missing file or
 * any error gives null, and errors are logged.
 */
namespace SelreVik.ModStation.Configuration.Storage.Raw
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Serialization;

    using Dravaza;
    using Model.Raw;

    public static class Localizations
    {
        public const string FileName = ".Localizations";

        public static Model.Raw.Localizations Deserialize(string version)
        {
            Model.Raw.Localizations localization = null;
            string path = Dravaza.Factory.Path.Combine(version, FileName);
            if (Storage.Cache.File.Exists(path))
            {
                try
                {
                    using (Stream stream = new FileStream(Storage.Cache.File.AbsolutePath(path), FileMode.Open))
                    {
                        Wrapper raw = (Wrapper)Serializer.Deserialize(stream);
                        localization = raw.Items;
                        // Without this copy the loaded list has no version, and
                        // Verifier.Localizations would throw VersionBroken.
                        localization.Version = raw.Version;
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(exception);
                    localization = null;
                }
            }

            return localization;
        }

        public static void Serialize(Model.Raw.Localizations model)
        {
            string path = Dravaza.Factory.Path.Combine(model.Version, FileName);
            // The old file is deleted first so FileMode.Create starts a new file; hiding follows
            // once the stream is closed.
            Storage.Cache.File.Remove(path);
            using (Stream stream = new FileStream(Storage.Cache.File.CreateDirectory(path), FileMode.Create))
            {
                Wrapper raw = new Wrapper()
                {
                    Version = model.Version,
                    Items = model
                };

                Serializer.Serialize(stream, raw, Dravaza.Storage.Namespace.Serializer);

            }
            Storage.Cache.File.Hide(path);
        }
        /// <summary>
        /// One serializer over the wrapper type, built once for all calls.
        /// </summary>
        public static XmlSerializer Serializer = new XmlSerializer(typeof(Wrapper));

        [XmlRoot("Configuration")]
        public class Wrapper
        {
            [XmlAttribute]
            [DefaultValue(null)]
            public string Version 
            { 
                get; set; 
            }

            /// <summary>
            /// Each list entry becomes an "Item" element nested inside the Items element.
            /// </summary>
            [XmlArrayItem("Item")]
            public Model.Raw.Localizations Items 
            { 
                get; set; 
            }

            public Wrapper()
            {
            }
        }
    }
}

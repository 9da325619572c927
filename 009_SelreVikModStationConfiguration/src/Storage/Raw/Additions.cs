/*
 * Reads and writes one version's ".Additions" file inside the cache, under a folder named by the
 * version. The list is written inside a Wrapper whose root element is "Configuration" with the
 * version as an attribute, and reading copies that attribute back onto the list. Reading gives
 * null when the file is absent or when any error occurs, logging the exception.
 */
namespace SelreVik.ModStation.Configuration.Storage.Raw
{
    using System;
    using System.ComponentModel;
    using System.IO;
    using System.Xml.Serialization;

    using Dravaza;
    using SelreVik.ModStation.Configuration.Model.Raw;
    using Model = SelreVik.ModStation.Configuration.Model;
    public static class Additions
    {
        public const string FileName = ".Additions";

        public static Model.Raw.Additions Deserialize(string version)
        {
            Model.Raw.Additions additions = null;
            // Relative to the cache folder, for example version "1.0" gives "1.0" joined with
            // ".Additions".
            string path = Dravaza.Factory.Path.Combine(version, FileName);
            if (Storage.Cache.File.Exists(path))
            {
                try
                {
                    using (Stream stream = new FileStream(Storage.Cache.File.AbsolutePath(path), FileMode.Open))
                    {
                        // Any exception from the stream overload lands in the catch below and
                        // becomes a logged null.
                        additions = Deserialize(stream);
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(exception);
                    additions = null;
                }
            }

            return additions;
        }

        public static Model.Raw.Additions Deserialize(Stream stream)
        {
            Wrapper wrapper = (Wrapper)Serializer.Deserialize(stream);
            Model.Raw.Additions additions = wrapper.Additions;
            // The list carries no version of its own in the XML; without this copy
            // Verifier.Additions would see a null version and throw VersionBroken.
            additions.Version = wrapper.Version;
            return additions;
        }

        public static void Serialize(Model.Raw.Additions model)
        {
            string path = Dravaza.Factory.Path.Combine(model.Version, FileName);
            // Any previous copy is deleted first so FileMode.Create starts a new file, and Hide
            // runs only after the stream is closed.
            Storage.Cache.File.Remove(path);
            using (Stream stream = new FileStream(Storage.Cache.File.CreateDirectory(path), FileMode.Create))
            {
                Wrapper wrapper = new Wrapper()
                {
                    Version = model.Version,
                    Additions = model
                };

                Serializer.Serialize(stream, wrapper, Dravaza.Storage.Namespace.Serializer);
            }
            Storage.Cache.File.Hide(path);
        }

        /// <summary>
        /// One serializer over the wrapper type, built once and shared by reads and writes.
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

            [XmlArrayItem("Addition", typeof(Addition))]
            public Model.Raw.Additions Additions
            {
                get; set; 
            }

            public Wrapper() 
            {
            }
        }
    }
}

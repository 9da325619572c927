/*
 * Reads and writes one version's ".Transactions" file in the cache. The list goes inside a Wrapper
 * with Version and From attributes, and each entry is written as an element named after its
 * concrete type; reading copies both attributes back onto the list. The Stream overloads do only
 * the XML work, so they accept any stream, while the path overloads add the cache path,
 * delete-then-create writing, hiding, and logging that turns errors into null.
 */
namespace SelreVik.ModStation.Configuration.Storage.Raw
{
    using System;
    using System.IO;
    using System.ComponentModel;
    using System.Xml.Serialization;

    using Dravaza;
    using SelreVik.ModStation.Configuration.Model.Raw;

    public static class Transactions
    {
        public const string FileName = ".Transactions";

        public static Model.Raw.Transactions Deserialize(string version)
        {
            Model.Raw.Transactions transactions = null;
            string path = Dravaza.Factory.Path.Combine(version, FileName);
            if (Storage.Cache.File.Exists(path))
            {
                try
                {
                    using (Stream stream = new FileStream(Storage.Cache.File.AbsolutePath(path), FileMode.Open))
                    {
                        // Exceptions from the stream overload are caught below, logged and turned
                        // into null.
                        transactions = Deserialize(stream);
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(exception);
                    transactions = null;
                }
            }

            return transactions;
        }

        public static Model.Raw.Transactions Deserialize(Stream stream)
        {
            Wrapper wrapper = (Wrapper)Serializer.Deserialize(stream);
            Model.Raw.Transactions result = wrapper.Transactions;
            // Version and From exist only on the wrapper in XML, so both are restored here;
            // Verifier.Transactions then compares the version and the entry count.
            result.Version = wrapper.Version;
            result.From = wrapper.From;
            return result;
        }

        public static void Serialize(Model.Raw.Transactions model)
        {
            string path = Dravaza.Factory.Path.Combine(model.Version, FileName);
            Storage.Cache.File.Remove(path);
            using (Stream stream = new FileStream(Storage.Cache.File.CreateDirectory(path), FileMode.Create))
            {
                Serialize(model, stream);
            }
            Storage.Cache.File.Hide(path);
        }

        /// <summary>
        /// Writes the wrapper to the given stream without closing it, so the caller keeps ownership
        /// of the stream.
        /// </summary>
        public static void Serialize(Model.Raw.Transactions model, Stream stream)
        {
            Wrapper wrapper = new Wrapper()
            {
                Version = model.Version,
                From = model.From,
                Transactions = model,
            };

            Serializer.Serialize(stream, wrapper, Dravaza.Storage.Namespace.Serializer);
        }

        /// <summary>
        /// Extra types from Model.Raw.Transactions.Types are registered so the serializer can read
        /// and write those subclasses.
        /// </summary>
        public static XmlSerializer Serializer = new XmlSerializer(typeof(Wrapper), Model.Raw.Transactions.Types);

        [XmlRoot("Configuration")]
        public class Wrapper
        {
            [XmlAttribute]
            [DefaultValue(null)]
            public string Version 
            { 
                get; set; 
            }

            [XmlAttribute]
            [DefaultValue(null)]
            public string From
            {
                get; set;
            }


            /// <summary>
            /// The element name picks the subclass when reading, for example a "Move" element
            /// becomes a Model.Raw.Transaction.Move.
            /// </summary>
            [XmlArrayItem("Transaction", typeof(Model.Raw.Transaction.Transaction))]
            [XmlArrayItem("Copy", typeof(Model.Raw.Transaction.Copy))]
            [XmlArrayItem("Load", typeof(Model.Raw.Transaction.Load))]
            [XmlArrayItem("Move", typeof(Model.Raw.Transaction.Move))]
            [XmlArrayItem("Remove", typeof(Model.Raw.Transaction.Remove))]
            public Model.Raw.Transactions Transactions
            {
                get; set; 
            }

            public Wrapper()
            {
            }
        }
    }
}

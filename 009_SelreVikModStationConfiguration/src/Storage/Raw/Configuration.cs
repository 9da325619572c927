/*
 * Reads and writes one version's ".Configuration" file in the cache; XmlSerializer handles the
 * model directly with no wrapper, so the version travels inside the model itself. A missing file
 * gives null, and any read error is logged and also gives null.
 */
namespace SelreVik.ModStation.Configuration.Storage.Raw
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using Dravaza;
    using SelreVik.ModStation.Configuration.Model.Raw;
    using Model = SelreVik.ModStation.Configuration.Model;

    public static class Configuration
    {
        public const string FileName = ".Configuration";

        public static Model.Raw.Configuration Deserialize(string version)
        {
            Model.Raw.Configuration configuration = null;
            string path = Dravaza.Factory.Path.Combine(version, FileName);
            if (Storage.Cache.File.Exists(path))
            {
                try
                {
                    using (Stream stream = new FileStream(Storage.Cache.File.AbsolutePath(path), FileMode.Open))
                    {
                        configuration = (Model.Raw.Configuration)Serializer.Deserialize(stream);
                    }
                }
                catch (System.Exception exception)
                {
                    configuration = null;
                    Logger.Log(exception);
                }
            }
            return configuration;
        }

        public static void Serialize(Model.Raw.Configuration model)
        {
            // The path comes from model.Version, so Version must be set before saving; the old
            // file is removed, a new one written, then hidden.
            string path = Dravaza.Factory.Path.Combine(model.Version, FileName);
            Storage.Cache.File.Remove(path);
            using (Stream stream = new FileStream(Storage.Cache.File.CreateDirectory(path), FileMode.Create))
            {
                Serializer.Serialize(stream, model, Dravaza.Storage.Namespace.Serializer);
            }
            Storage.Cache.File.Hide(path);
        }

        /// <summary>
        /// Built once and shared, so the serializer for this type is not rebuilt on every call.
        /// </summary>
        public static XmlSerializer Serializer = new XmlSerializer(typeof(Model.Raw.Configuration));
    }
}

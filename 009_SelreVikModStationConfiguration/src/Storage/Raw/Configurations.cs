/*
 * Reads and writes the ".Configurations" index that sits directly in the cache folder, outside
 * every version folder, and that lists which versions exist.
 */
namespace SelreVik.ModStation.Configuration.Storage.Raw
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using Dravaza;
    using Model = SelreVik.ModStation.Configuration.Model;

    using File = Storage.Cache.File;

    public static class Configurations
    {
        public const string FileName = ".Configurations";

        public static Model.Raw.Configurations Deserialize()
        {
            Model.Raw.Configurations result = null;
            string name = FileName;
            if (File.Exists(name))
            {
                try
                {
                    Logger.Log("Load '" + name + "'");
                    using (Stream stream = new FileStream(File.AbsolutePath(name), FileMode.Open))
                    {
                        result = (Model.Raw.Configurations)Serializer.Deserialize(stream);
                    }
                }
                catch (System.Exception exception)
                {
                    // Any open or parse error is wrapped in LoadFailed, logged and turned into
                    // null, which the storage layer treats as having no stored configurations.
                    Logger.Log(new LoadFailed(exception));
                    result = null;
                }
            }
            return result;
        }

        public static void Serialize(Model.Raw.Configurations model)
        {
            string path = FileName;
            File.Remove(path);
            // File.CreateDirectory creates the cache folder if needed and returns the absolute
            // path that the stream opens.
            using (Stream stream = new FileStream(File.CreateDirectory(path), FileMode.Create))
            {
                Serializer.Serialize(stream, model, Dravaza.Storage.Namespace.Serializer);
            }
            File.Hide(FileName);
        }

        /// <summary>
        /// The root element name is set explicitly to "Configurations"; the instance is built once
        /// and shared by reads and writes.
        /// </summary>
        public static XmlSerializer Serializer = new XmlSerializer(
            typeof(Model.Raw.Configurations),
            new XmlRootAttribute("Configurations"));
    }
}

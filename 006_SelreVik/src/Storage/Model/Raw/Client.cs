/*
 * Loads and saves a client record as an XML file through one shared serializer. Neither direction
 * throws: errors go to the logger, the caller gets null on a failed load and nothing on a failed
 * save, so a missing file and an unreadable one look the same to callers.
 */
namespace SelreVik.Storage.Model.Raw
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    using Dravaza;
    using Dravaza.Storage;

    public static class Client
    {
        /// <summary>
        /// Built once at type initialization and shared by both methods.
        /// </summary>
        public static XmlSerializer Serializer = new XmlSerializer(typeof(global::SelreVik.Model.Raw.Client));

        public static global::SelreVik.Model.Raw.Client Deserialize(string path)
        {
            global::SelreVik.Model.Raw.Client model = null;

            // An empty path or a missing file returns null without logging anything.
            if (!string.IsNullOrEmpty(path) && System.IO.File.Exists(path))
            {
                try
                {
                    // Open fails if the file is gone after the existence check, and that failure
                    // is logged like a parse error.
                    using (Stream stream = new FileStream(path, FileMode.Open))
                    {
                        model = (global::SelreVik.Model.Raw.Client)Serializer.Deserialize(stream);
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(new CannotLoadFile(path, exception));
                }
            }

            return model;
        }

        public static void Serialize(global::SelreVik.Model.Raw.Client rawModel, string path)
        {
            // Does nothing for a null record or an empty path.
            if (rawModel != null && !string.IsNullOrEmpty(path))
            {
                try
                {
                    if (System.IO.File.Exists(path))
                    {
                        // The old file is deleted before writing, so a failure below leaves at
                        // most a partial new file.
                        System.IO.File.Delete(path);
                    }

                    using (Stream stream = new FileStream(path, FileMode.Create))
                    {
                        // Passes the namespace set from Namespace.Serializer to control the
                        // namespace declarations written into the XML.
                        Serializer.Serialize(stream, rawModel, Namespace.Serializer);
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(new CannotSaveFile(path, exception));
                }
            }
        }
    }
}

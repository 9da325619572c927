/*
 * Loads and saves the modification set as a hidden XML file in the mods folder. Deserialize reads
 * the stored timestamp, modifications and expected files, and pairs them with the actual files
 * read from the same folder. It falls back to an empty set when the file is missing or cannot be
 * read. Serialize deletes the old file and writes a new one only when there are expected files to
 * record.
 */
using SelreVik.ModStation.Modification.Factory.Model;
using SelreVik.ModStation.Modification.Model;

namespace SelreVik.ModStation.Modification.Storage
{
    public static class Modifications
    {
        public const string FileName = "SelreVik.ModStation.Modifications.config";

        public static System.Xml.Serialization.XmlSerializer Serializer = new System.Xml.Serialization.XmlSerializer(typeof(Wrapper));

        /// <summary>
        /// The root element is Client. The timestamp becomes an attribute, and both lists become
        /// arrays of Modification and File elements.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute("Client")]
        public class Wrapper
        {
            [System.Xml.Serialization.XmlAttributeAttribute()]
            public System.DateTime Timestamp { get; set; }

            [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
            [System.Xml.Serialization.XmlArrayItemAttribute("Modification")]
            [System.ComponentModel.DefaultValueAttribute(null)]
            public System.Collections.Generic.List<SelreVik.Model.Raw.Modification> Modifications { get; set; }

            [System.Xml.Serialization.XmlArrayAttribute(IsNullable = true)]
            [System.Xml.Serialization.XmlArrayItemAttribute("File")]
            [System.ComponentModel.DefaultValueAttribute(null)]
            public System.Collections.Generic.List<SelreVik.Model.Raw.File> Files { get; set; }
        }

        public static Model.Modifications Deserialize(string modsPath)
        {
            Model.Modifications model = null;

            var path = Dravaza.Factory.Path.Combine(modsPath, FileName);
            if (System.IO.File.Exists(path))
            {
                try
                {
                    using (var fileStream = new System.IO.FileStream(path, System.IO.FileMode.Open))
                    {
                        var wrapper = (Wrapper)Serializer.Deserialize(fileStream);
                        // The actual files come from a separate store in the same folder, not from
                        // this XML file.
                        var files = SelreVik.Storage.Model.Raw.Files.Deserialize(modsPath);
                        model = Factory.Model.Modifications.Generate(wrapper.Timestamp, wrapper.Modifications, wrapper.Files, files);
                    }
                }
                catch (System.Exception e)
                {
                    // Any failure, including a malformed file or a non-numeric transaction, is
                    // logged and turns into the empty-set fallback below.
                    Dravaza.Logger.Log(e);
                    model = null;
                }
            }

            if (model == null)
                model = Factory.Model.Modifications.Generate();

            return model;
        }

        public static void Serialize(string folderPath, Model.Modifications model)
        {
            var path = Dravaza.Factory.Path.Combine(folderPath, FileName);
            // Deleting first means a set without expected files leaves no file behind, so the next
            // load starts empty.
            Dravaza.Storage.File.Remove(path);
            if (model?.Files?.Expected?.Count > 0)
            {
                Dravaza.Storage.Folder.Create(folderPath);
                using (var fileStream = new System.IO.FileStream(path, System.IO.FileMode.Create))
                {
                    // The model's own timestamp is set to the save time as well, not only the
                    // written copy.
                    model.Timestamp = System.DateTime.UtcNow;
                    var wrapper = new Wrapper
                    {
                        Timestamp = model.Timestamp,
                        Modifications = Factory.Model.Modifications.Generate(model),
                        Files = SelreVik.Factory.Model.Files.Generate(model.Files.Expected),
                    };

                    Serializer.Serialize(fileStream, wrapper, Dravaza.Storage.Namespace.Serializer);
                }
                // The file is hidden only after the stream has been closed.
                Dravaza.Storage.File.Hide(path);
            }
        }
    }
}

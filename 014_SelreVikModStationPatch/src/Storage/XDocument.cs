/*
 * Reads and writes XML files while keeping their text layout. Load uses the given encoding or one
 * detected from the file, keeps all whitespace, resolves nothing external, and wraps any failure
 * in CannotLoadFile with the path. Save creates the target directory, writes without an XML
 * declaration or newline rewriting, and wraps any failure in CannotSaveFile.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch.Storage
{
    using Model;

    public static class XDocument
    {
        public static System.Xml.Linq.XDocument Load(string path, string encodingName = null)
        {
            System.Xml.Linq.XDocument document;

            try
            {
                using (StreamReader reader = new StreamReader(path, Encoding.Detect(path, encodingName)))
                {
                    using (var xml = new XmlTextReader(reader))
                    {
                        // With no resolver, external DTDs and entities are not fetched.
                        xml.XmlResolver = null;
                        // Whitespace is kept both by the reader and by PreserveWhitespace, so
                        // indentation between elements survives into the saved file.
                        xml.WhitespaceHandling = WhitespaceHandling.All;
                        document = System.Xml.Linq.XDocument.Load(xml, LoadOptions.PreserveWhitespace);
                    }
                }
            }
            catch (System.Exception e)
            {
                throw new CannotLoadFile(path, e);
            }

            return document;
        }

        public static void Save(System.Xml.Linq.XDocument document, string path, string encodingName = null)
        {
            try
            {
                // Newlines are written as stored, invalid XML characters pass through unchecked,
                // and no declaration is written, so the saved file does not state its encoding.
                var settings = new XmlWriterSettings()
                {
                    CheckCharacters = false,
                    NamespaceHandling = NamespaceHandling.Default,
                    NewLineHandling = NewLineHandling.None,
                    NewLineOnAttributes = false,
                    OmitXmlDeclaration = true,
                    Encoding = Dravaza.Encoder.Select(encodingName)
                };

                Dravaza.Storage.File.CreateDirectory(path);

                using (var file = XmlWriter.Create(path, settings))
                {
                    document.Save(file);
                }
            }
            catch (System.Exception e)
            {
                throw new CannotSaveFile(path, e);
            }
        }

        public static class Encoding
        {
            public static System.Text.Encoding Detect(string path, string encodingName)
            {
                if (string.IsNullOrEmpty(encodingName))
                {
                    // Opens the file a second time with its own reader. After the first Read, the
                    // reader reports the document's encoding; an empty file leaves encodingName
                    // unset.
                    using (var xml = new XmlTextReader(path))
                    {
                        if (xml.Read())
                        {
                            encodingName = Dravaza.Encoder.Name.Select(xml.Encoding);
                        }
                    }
                }

                return Dravaza.Encoder.Select(encodingName);
            }
        }
    }
}

/*
 * Parses JSON text into an XDocument through the JSON-to-XML reader, so response values can be
 * looked up by element name.
 */
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml.Linq;

namespace Dravaza.CAT.Factory
{
    public static class XDocument
    {
        /// <summary>
        /// One set of default reader quotas is shared by every parse.
        /// </summary>
        private static readonly System.Xml.XmlDictionaryReaderQuotas ReaderQuotas = new System.Xml.XmlDictionaryReaderQuotas();

        public static System.Xml.Linq.XDocument Generate(string value, System.Text.Encoding encoding = null)
        {   
            System.Xml.Linq.XDocument doc;

            // The text is turned into bytes with the selected encoding first, because the JSON
            // reader reads bytes.
            using (var reader = JsonReaderWriterFactory.CreateJsonReader(Encoder.Select(encoding).GetBytes(value), ReaderQuotas))
            {
                doc = System.Xml.Linq.XDocument.Load(reader);
            }

            return doc;
        }        
    }
}

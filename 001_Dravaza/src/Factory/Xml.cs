/*
 * Reads text values from XML by XPath for both LINQ and DOM documents, evaluating each path from
 * the root element and returning null as soon as any step is missing.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;

namespace Dravaza.Factory
{
    public static class Xml
    {
        public static class Value
        {
            public static string Generate(XDocument document, string xPath)
            {
                return document?.Root?.XPathSelectElement(xPath)?.Value?.Trim();
            }

            public static XmlNodeList Generate(XmlDocument document, string xPath)
            {
                return document?.DocumentElement?.SelectNodes(xPath);
            }

            public static string Generate(XmlNode xmlNode)
            {
                return xmlNode?.InnerText?.Trim();
            }

            public static string Generate(XmlNodeList xmlNodes)
            {
                // An empty or null node list gives null, since the XmlNodeList indexer returns
                // null past the end.
                return Generate(xmlNodes?[0] ?? null);
            }
        }
    }
}

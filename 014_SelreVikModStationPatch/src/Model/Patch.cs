/*
 * Wraps one XDocument entry of a patch file and answers Engine's lookups: its header attributes,
 * its top-level XElement children, the command name of a patch element, and XPath resolution
 * against a source tree. A lookup that cannot be satisfied throws an Error.cs exception carrying
 * Path, so messages name the patch file. The two-argument XElement indexer demands exactly one
 * match, except that IfExist turns a miss into a logged skip and a null result.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.XPath;
using Dravaza;

namespace SelreVik.ModStation.Patch.Model
{
    public class Patch
    {
        public const string SourceName = "Source";
        public const string ClientSourceName = "client";

        public const string FromName = "From";
        public const string ToName = "To";
        public const string EncodingName = "Encoding";

        public const string XElementName = "XElement";
        public const string XAttributeName = "XAttribute";
        public const string XPathName = "XPath";
        public const string AddName = "Add";
        public const string RemoveName = "Remove";
        public const string ReplaceName = "Replace";

        /// <summary>
        /// Allowed patch element names; any other local name makes XCommand throw.
        /// </summary>
        public static HashSet<string> XCommands = new HashSet<string>
        {
            XElementName,
            XAttributeName,
            AddName,
            RemoveName,
            ReplaceName,
        };

        public enum SourceType
        {
            Client,
            Cache,
        }

        public XElement Root { get; set; }

        public string Path { get; set; }

        public SourceType Source
        {
            get
            {
                var source = Root?.Attribute(SourceName);
                // Comparison ignores case, so "Client" or "CLIENT" give Client, while a missing,
                // empty or other value gives Cache.
                var isClient = source != null && !string.IsNullOrEmpty(source.Value)
                    && source.Value.ToLower().CompareTo(ClientSourceName) == 0;

                return isClient ? SourceType.Client : SourceType.Cache;
            }
        }

        /// <summary>
        /// Required root attributes: a missing one throws XElementsNotFound, but an empty value is
        /// returned as is.
        /// </summary>
        public string From
        {
            get
            {
                var attribute = Root?.Attribute(FromName);
                if (attribute == null)
                {
                    throw new XElementsNotFound(FromName, Path);
                }

                return attribute.Value;
            }
        }

        public string To
        {
            get
            {
                var attribute = Root?.Attribute(ToName);
                if (attribute == null)
                {
                    throw new XElementsNotFound(ToName, Path);
                }

                return attribute.Value;
            }
        }

        public string Encoding => Dravaza.Encoder.Name.Select(Root?.Attribute(EncodingName)?.Value);

        public IEnumerable<XElement> Elements
        {
            get
            {
                // Selects only direct children of Root named XElement. The count runs the query
                // once, and callers enumerate it again.
                var elements = Root.XPathSelectElements(XElementName);

                var count = elements?.Count() ?? 0;
                if (count == 0)
                {
                    throw new XElementsNotFound(XElementName, Path);
                }

                return elements;
            }
        }

        public string XCommand(XElement element)
        {
            // Only the local name counts, so namespaces are ignored, and matching is
            // case-sensitive, so "xelement" throws UnknownXElement.
            var command = element.Name.LocalName;

            if (!XCommands.Contains(command))
            {
                throw new UnknownXElement(command, Path);
            }

            return command;
        }

        /// <summary>
        /// Reads the entry's XPath attribute, which serves both as an XPath expression and, for
        /// attribute commands, as a plain attribute name.
        /// </summary>
        public string this[XElement element] => this[element, XPathName];

        /// <summary>
        /// sourceElement is an XNode so the whole XDocument can serve as the context at top level.
        /// Two matches, for example, throw XElementsToMany with count 2.
        /// </summary>
        public XElement this[XNode sourceElement, XElement patchElement]
        {
            get
            {
                var path = this[patchElement];
                var elements = sourceElement.XPathSelectElements(path);

                var count = elements?.Count() ?? 0;

                if (count == 0)
                {
                    if (Engine.Attribute.IfExist(patchElement))
                    {
                        Logger.Log($"'{path}' is not exist. Skipped...");

                        return null;
                    }

                    // ThrowXPath always throws, so First is never reached with zero matches.
                    ThrowXPath(path);
                }

                if (count > 1)
                {
                    ThrowXPathToMany(path, count);
                }

                return elements.First();
            }
        }

        /// <summary>
        /// A null element, a missing attribute and an empty value all throw, so every value
        /// returned is non-empty.
        /// </summary>
        public string this[XElement element, string name]
        {
            get
            {
                var attribute = element?.Attribute(name);
                if (attribute == null)
                {
                    ThrowXPath(element);
                }

                string value = attribute.Value;
                if (string.IsNullOrEmpty(value))
                {
                    ThrowXPath(element);
                }

                return value;
            }
        }

        /// <summary>
        /// The message names the element and "XPath" even when a different attribute, such as Value
        /// or From, was the one missing.
        /// </summary>
        private void ThrowXPath(XElement element)
        {
            throw new XElementsNotFound($"{element?.Name}: {XPathName}", Path);
        }

        private void ThrowXPath(string path)
        {
            throw new XElementsNotFound(path, Path);
        }

        private void ThrowXPathToMany(string path, int count)
        {
            throw new XElementsToMany(path, count, Path);
        }
    }
}

/*
 * Applies a parsed patch to a target XML tree in place. Engine.Patch resolves each top-level
 * XElement entry of the patch by its XPath against the whole document. Element.Patch then walks
 * that entry's children: nested XElement entries narrow the target by a further XPath relative to
 * the current element, XAttribute entries pass their children to Attribute.Patch, and Add or
 * Remove change elements. Names and values are read through Model.Patch's indexers, so a missing
 * or empty attribute, or an XPath with zero or several matches, throws. The exception is an
 * IfExist entry, which is skipped instead.
 */
using System.Linq;
using System.Xml.Linq;
using Dravaza;

namespace SelreVik.ModStation.Patch
{
    public static class Engine
    {
        /// <summary>
        /// Values of the Position attribute on an Add entry, matched case-sensitively; any other
        /// value, or none, appends the nodes as the last children.
        /// </summary>
        public const string PositionName = "Position";
        public const string FirstName = "First";
        public const string BeforeName = "Before";
        public const string AfterName = "After";

        /// <summary>
        /// Attribute names read from patch entries; Unique and IfExist hold bool text and count as
        /// false when absent or unparsable.
        /// </summary>
        public const string ValueName = "Value";
        public const string FromName = "From";
        public const string ToName = "To";
        public const string UniqueName = "Unique";
        public const string IfExistName = "IfExist";

        /// <summary>
        /// Entries apply in document order to the same tree, so a later entry sees the changes made
        /// by earlier ones; patch.Elements throws if there are none.
        /// </summary>
        public static void Patch(Model.Document document, Model.Patch patch)
        {
            foreach (var patchElement in patch.Elements)
            {
                Element.Patch(patch, patch[document.Original, patchElement], patchElement);
            }
        }

        public static class Attribute
        {
            public static void Patch(Model.Patch patch, XElement sourceElement, XElement patchElements)
            {
                foreach (var patchElement in patchElements.Elements())
                {
                    // XCommand throws on names outside Model.Patch.XCommands, while a known name
                    // other than these three, such as a nested XElement, is passed over.
                    switch (patch.XCommand(patchElement))
                    {
                        case Model.Patch.AddName: Add(patch, sourceElement, patchElement); break;
                        case Model.Patch.RemoveName: Remove(patch, sourceElement, patchElement); break;
                        case Model.Patch.ReplaceName: Replace(patch, sourceElement, patchElement); break;
                    }
                }
            }

            private static void Add(Model.Patch patch, XElement sourceElement, XElement patchElement)
            {
                // The attribute name comes from the entry's XPath attribute, used here as a plain
                // name. An empty Value is rejected by the indexer, and XElement.Add throws if the
                // attribute already exists.
                var name = patch[patchElement];
                var value = patch[patchElement, ValueName];

                sourceElement.Add(new XAttribute(name, value));
            }

            private static void Remove(Model.Patch patch, XElement sourceElement, XElement patchElement)
            {
                var name = patch[patchElement];

                sourceElement.Attribute(name).Remove();
            }

            private static void Replace(Model.Patch patch, XElement sourceElement, XElement patchElement)
            {
                var name = patch[patchElement];
                // Every occurrence of From is replaced: From "a" and To "x" turn "a.b.a" into
                // "x.b.x". The indexer rejects empty values for both, so To can never be empty and
                // text cannot be deleted this way.
                var from = patch[patchElement, FromName];
                var to = patch[patchElement, ToName];

                var sourceAttribute = sourceElement.Attribute(name);
                // IfExist only governs a missing attribute, which is logged and skipped without
                // any change.
                if (IfExist(patchElement))
                {
                    if (sourceAttribute == null)
                    {
                        Logger.Log($"{name} is not exist. Skipped...");

                        return;
                    }
                }

                sourceAttribute.Value = sourceAttribute.Value.Replace(from, to);
            }

            private static bool Value(XElement patchElement, string attributeName)
            {
                bool result;

                // A missing attribute yields null, which TryParse rejects. Parsing ignores case,
                // so "True" and "true" count as true, while "yes" or "1" read as false.
                var attributeValue = patchElement.Attribute(attributeName)?.Value;
                var ifExist = bool.TryParse(attributeValue, out result);

                if (!ifExist)
                {
                    return false;
                }

                return result;
            }

            public static bool IfExist(XElement patchElement)
            {
                return Value(patchElement, IfExistName);
            }

            public static bool IsUnique(XElement patchElement)
            {
                return Value(patchElement, UniqueName);
            }
        }

        public static class Element
        {
            /// <summary>
            /// sourceElement is null when the lookup that produced it found nothing and the entry
            /// had IfExist, so the whole entry and its children are skipped.
            /// </summary>
            public static void Patch(Model.Patch patch, XElement sourceElement, XElement patchElements)
            {
                if (sourceElement == null)
                {
                    return;
                }

                foreach (var patchElement in patchElements.Elements())
                {
                    switch (patch.XCommand(patchElement))
                    {
                        // The nested XPath is evaluated relative to the current target element,
                        // not the document root.
                        case Model.Patch.XElementName: Patch(patch, patch[sourceElement, patchElement], patchElement); break;
                        case Model.Patch.XAttributeName: Attribute.Patch(patch, sourceElement, patchElement); break;
                        case Model.Patch.AddName: Add(sourceElement, patchElement); break;
                        case Model.Patch.RemoveName: Remove(patch, sourceElement, patchElement); break;
                    }
                }
            }

            private static void Add(XElement sourceElement, XElement patchElement)
            {
                // All child nodes of the Add entry are inserted, text and whitespace included.
                // XContainer copies nodes that already have a parent, so the patch tree stays
                // unchanged.
                var nodes = patchElement.Nodes();
                switch (patchElement.Attribute(PositionName)?.Value)
                {
                    case FirstName:
                        if (CanAdd(sourceElement, patchElement, nodes))
                        {
                            sourceElement.AddFirst(nodes);
                            return;
                        }
                        break;
                    // Before and After check for duplicates among the target's siblings, because
                    // the new nodes join its parent. When CanAdd refuses in any case, nothing is
                    // inserted.
                    case BeforeName:
                        if (CanAdd(sourceElement.Parent, patchElement, nodes))
                        {
                            sourceElement.AddBeforeSelf(nodes);
                            return;
                        }
                        break;
                    case AfterName:
                        if (CanAdd(sourceElement.Parent, patchElement, nodes))
                        {
                            sourceElement.AddAfterSelf(nodes);
                            return;
                        }
                        break;
                    default:
                        if (CanAdd(sourceElement, patchElement, nodes))
                        {
                            sourceElement.Add(nodes);
                        }
                        break;
                }
            }

            /// <summary>
            /// Removes the single match. With IfExist and no match the indexer returns null and
            /// nothing happens.
            /// </summary>
            private static void Remove(Model.Patch patch, XElement sourceElement, XElement patchElement)
            {
                var element = patch[sourceElement, patchElement];
                element?.Remove();
            }

            /// <summary>
            /// Returns true unless Unique is set and some child element deep-equals the first patch
            /// element in name, attributes and content. With no element among the nodes, DeepEquals
            /// gets null and never matches, so the add goes ahead.
            /// </summary>
            private static bool CanAdd(XElement sourceElement, XElement patchElement, System.Collections.Generic.IEnumerable<XNode> nodes)
            {
                if (Attribute.IsUnique(patchElement))
                {
                    // Compares the first element among the patch nodes, so leading whitespace
                    // (kept by PreserveWhitespace) is skipped.
                    var node = nodes.OfType<XElement>().FirstOrDefault();

                    foreach (var element in sourceElement.Elements())
                    {
                        if (XNode.DeepEquals(element, node))
                        {
                            return false;
                        }
                    }
                }

                return true;
            }
        }
    }
}

/*
 * One empty prefix-to-namespace mapping; passing it to XmlSerializer.Serialize omits the xsi and
 * xsd declarations.
 */
using System.Xml;
using System.Xml.Serialization;

namespace Dravaza.Storage
{
  public static class Namespace
  {
    public static XmlSerializerNamespaces Serializer = new XmlSerializerNamespaces(new XmlQualifiedName[] { new XmlQualifiedName(string.Empty, string.Empty) });
  }
}

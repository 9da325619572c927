/*
 * Loads XML files and selects nodes by XPath. The three-argument Load joins path and file name
 * without normalizing, the two-argument one hands the loaded document and XPath to the XML value
 * factory, and document loading throws FileNotFound for a missing file.
 */
using System.IO;
using System.Xml;

namespace Dravaza.Storage
{
  public static class Xml
  {
    public static XmlNodeList Load(string path, string fileName, string xPath)
    {
      return Load(System.IO.Path.Combine(path, fileName), xPath);
    }

    public static XmlNodeList Load(string path, string xPath)
    {
      return Factory.Xml.Value.Generate(Load(path, false), xPath);
    }

    public static XmlDocument Load(string path, bool ignoreErrors = false)
    {
      if (!File.Exists(path))
      {
        throw new FileNotFound(path);
      }

      XmlDocument document = new XmlDocument();

      document.Load(path);

      return document;
    }

    public static void Save(string path, XmlDocument xmlDocument)
    {
      xmlDocument.Save(path);
    }
  }
}

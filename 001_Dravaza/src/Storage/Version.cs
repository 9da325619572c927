/*
 * Reads and normalizes a version from path plus file name by XPath; any failure becomes
 * CannotDetectVersion with that path and XPath.
 */
using System;
using System.IO;
using System.Xml;

namespace Dravaza.Storage
{
  public static class Version
  {
    public static string Load(string path, string fileName, string xPath)
    {
      path = Factory.Path.Combine(path, fileName);

      try
      {
        return Factory.Version.Generate(Xml.Load(path, xPath));
      }
      catch
      {
        throw new CannotDetectVersion(path, xPath);
      }
    }
  }
}

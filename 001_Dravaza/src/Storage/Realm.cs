/*
 * Reads an upper-cased realm from path plus file name by XPath; any failure becomes
 * CannotDetectRealm with that path and XPath.
 */
using System.IO;
using System.Xml;

namespace Dravaza.Storage
{
  public static class Realm
  {
    public static string Load(string path, string fileName, string xPath)
    {
      path = Factory.Path.Combine(path, fileName);

      try
      {
        Logger.Log("[Realm][Load]" + path);

        return Factory.Realm.Generate(Xml.Load(path, xPath));
      }
      catch
      {
        throw new CannotDetectRealm(path, xPath);
      }
    }
  }
}

/*
 * Reads a realm from XML nodes and upper-cases it; a null value stays null.
 */
using System;
using System.Xml;

namespace Dravaza.Factory
{
  public static class Realm
  {
    public static string Generate(XmlNodeList xmlNodes)
    {
      return Xml.Value.Generate(xmlNodes)?.ToUpper();
    }
  }
}

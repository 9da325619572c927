/*
 * Checks and normalizes version data taken from file metadata or XML nodes; the Generate overloads
 * pass the raw text to Dravaza.Version.Normalize.
 */
using System;
using Model = Dravaza.Model;
using System.Xml;
using Dravaza.Factory;
using System.Diagnostics;

namespace Dravaza.Factory
{
  public static class Version
  {
    /// <summary>
    /// ProductName, FileDescription and FileVersion must all be non-empty, checked in that order;
    /// the exception names the first missing field, and a null model gets "?" for both file and
    /// field.
    /// </summary>
    public static void Validate(FileVersionInfo model)
    {
      if (model != null)
      {
        if (string.IsNullOrEmpty(model.ProductName))
        {
          throw new CannotDetectVersion(model.FileName, "ProductName");
        }

        if (string.IsNullOrEmpty(model.FileDescription))
        {
          throw new CannotDetectVersion(model.FileName, "FileDescription");
        }

        if (string.IsNullOrEmpty(model.FileVersion))
        {
          throw new CannotDetectVersion(model.FileName, "FileVersion");
        }
      }
      else
      {
        throw new CannotDetectVersion("?", "?");
      }
    }

    public static string Generate(FileVersionInfo model)
    {
      return Dravaza.Version.Normalize(model.FileVersion);
    }

    public static string Generate(XmlNodeList xmlNodes)
    {
      return Dravaza.Version.Normalize(Xml.Value.Generate(xmlNodes));
    }

    public static string Generate(XmlNode xmlNode)
    {
      return Dravaza.Version.Normalize(Xml.Value.Generate(xmlNode));
    }
  }
}

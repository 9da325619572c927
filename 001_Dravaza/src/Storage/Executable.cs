/*
 * Builds a Model.Executable from a file's version information, with its version, its file name and
 * its normalized folder.
 */
using System.Diagnostics;

namespace Dravaza.Storage
{
  public static class Executable
  {
    /// <summary>
    /// Reads the file's version information; a missing file throws FileNotFound.
    /// </summary>
    public static Model.Executable Load(string fullPath)
    {
      // Checked first, so a missing file throws the localized FileNotFound instead of
      // FileVersionInfo's own exception.
      if (!System.IO.File.Exists(fullPath))
      {
        throw new FileNotFound(fullPath);
      }

      FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(fullPath);

      return new Model.Executable
      {
        VersionInfo = versionInfo,
        Version = Factory.Version.Generate(versionInfo),
        FileName = System.IO.Path.GetFileName(fullPath),
        Path = Factory.Path.Normalize(System.IO.Path.GetDirectoryName(fullPath))
      };
    }

    /// <summary>
    /// Joins the folder and file name with Factory.Path.Combine, then behaves as the one-argument
    /// Load.
    /// </summary>
    public static Model.Executable Load(string path, string fileName)
    {
      return Load(Factory.Path.Combine(path, fileName));
    }
  }
}

using System.Collections.Generic;

namespace Dravaza.Storage
{
  public static class Executables
  {
    /// <summary>
    /// Loads the executables of a build found in the given sub-folders; the first one found gives
    /// the version and SubPath. No executable at all throws FileNotFound.
    /// </summary>
    public static Model.Executables Load(string path, IEnumerable<KeyValuePair<string, string>> folders)
    {
      var result = new Model.Executables { Path = Factory.Path.Normalize(path) };

      foreach (var folder in folders)
      {
        string fullPath = Factory.Path.Combine(path, folder.Key, folder.Value);

        if (System.IO.File.Exists(fullPath))
        {
          var executable = Executable.Load(fullPath);

          if (result.Count == 0)
          {
            result.SubPath = folder.Key;
            result.VersionInfo = executable.VersionInfo;
            result.Version = executable.Version;
          }

          result.Add(executable);
        }
      }

      if (result.Count == 0)
      {
        throw new FileNotFound(path);
      }

      return result;
    }
  }
}

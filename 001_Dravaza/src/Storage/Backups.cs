using System.IO;

namespace Dravaza.Storage
{
  /// <summary>
  /// A copy of a folder beside it, taken before a change, put back on failure, dropped on success.
  /// </summary>
  public static class Backups
  {
    public const string Extension = ".backup";

    public static void Backup(string path)
    {
      if (!string.IsNullOrEmpty(path))
      {
        Folder.Remove(path + Extension);
        Copy(path, Folder.Create(path + Extension));
      }
    }

    public static void Restore(string path)
    {
      if (!string.IsNullOrEmpty(path) && Folder.Exists(path + Extension))
      {
        Folder.Remove(path);
        Directory.Move(path + Extension, path);
      }
    }

    public static void Apply(string path)
    {
      if (!string.IsNullOrEmpty(path))
      {
        Folder.Remove(path + Extension);
      }
    }

    private static void Copy(string from, string to)
    {
      if (Folder.Exists(from))
      {
        foreach (string folder in Directory.GetDirectories(from))
        {
          Copy(folder, Folder.Create(System.IO.Path.Combine(to, System.IO.Path.GetFileName(folder))));
        }

        foreach (string file in Directory.GetFiles(from))
        {
          System.IO.File.Copy(file, System.IO.Path.Combine(to, System.IO.Path.GetFileName(file)));
        }
      }
    }
  }
}

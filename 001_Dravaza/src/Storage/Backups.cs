using System.IO;

namespace Dravaza.Storage
{
  /// <summary>
  /// A folder moved aside before a change, so the change starts from an empty folder; put back on
  /// failure, dropped on success.
  /// </summary>
  public static class Backups
  {
    public const string Extension = ".backup";

    public static void Backup(string path)
    {
      if (!string.IsNullOrEmpty(path))
      {
        Folder.Remove(path + Extension);
        Directory.Move(Folder.Create(path), path + Extension);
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
  }
}

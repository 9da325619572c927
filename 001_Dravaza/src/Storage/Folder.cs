/*
 * Wraps directory calls; Create, Remove and Hide first check whether the folder exists, and Remove
 * deletes recursively.
 */
using System.IO;

namespace Dravaza.Storage
{
  public static class Folder
  {
    public static void Clear(string path)
    {
      // Remove then Create leaves an empty folder, discarding all contents.
      Remove(path);
      Create(path);
    }

    public static bool Exists(string path)
    {
      return Directory.Exists(path);
    }

    public static string Create(string path)
    {
      if (!Exists(path))
      {
        Directory.CreateDirectory(path);
      }

      return path;
    }

    public static void Remove(string path)
    {
      if (Exists(path))
      {
        Directory.Delete(path, true);
      }
    }

    public static void Hide(string path)
    {
      if (Exists(path))
      {
        DirectoryInfo newDirectoryInfo = new DirectoryInfo(path);

        if (newDirectoryInfo != null)
        {
          newDirectoryInfo.Attributes |= FileAttributes.Hidden;
        }
      }
    }
  }
}

using System.IO;

namespace Dravaza.Storage
{
  /// <summary>
  /// Thin wrappers over System.IO.File that create parent folders or remove targets first.
  /// </summary>
  public static class File
  {
    /// <summary>
    /// Creates the parent folder of a file path and returns the path unchanged for chaining.
    /// </summary>
    public static string CreateDirectory(string path)
    {
      Folder.Create(System.IO.Path.GetDirectoryName(path));

      return path;
    }

    public static bool Exists(string path)
    {
      return System.IO.File.Exists(path);
    }

    public static bool Create(string path)
    {
      using (System.IO.File.Create(path)) { }

      return true;
    }

    /// <summary>
    /// The target is deleted first because File.Move throws when the destination exists, unless it
    /// is the source itself (the same path, or one that differs only in case).
    /// </summary>
    public static void Rename(string from, string to)
    {
      if (!IsSame(from, to))
      {
        Remove(to);
      }

      System.IO.File.Move(from, to);
    }

    /// <summary>
    /// No overwrite: File.Copy throws if the target file already exists.
    /// </summary>
    public static void Copy(string from, string to)
    {
      CreateDirectory(to);

      System.IO.File.Copy(from, to);
    }

    /// <summary>
    /// Returns false when the source is missing; throws only when a message was given.
    /// </summary>
    public static bool Move(string from, string to, string exceptionMessage = null)
    {
      bool move = File.Exists(from);

      if (move)
      {
        CreateDirectory(to);

        if (!IsSame(from, to))
        {
          File.Remove(to);
        }

        System.IO.File.Move(from, to);
      }
      else if (!string.IsNullOrEmpty(exceptionMessage))
      {
        throw new FileNotFoundException(exceptionMessage, from);
      }

      return move;
    }

    /// <summary>
    /// Both paths name one file, compared in full and without case as Windows does.
    /// </summary>
    private static bool IsSame(string path1, string path2)
    {
      return string.Equals(System.IO.Path.GetFullPath(path1), System.IO.Path.GetFullPath(path2), System.StringComparison.OrdinalIgnoreCase);
    }

    public static void Hide(string path)
    {
      if (System.IO.File.Exists(path))
      {
        FileInfo fileInfo = new FileInfo(path);

        fileInfo.Attributes |= FileAttributes.Hidden;
      }
    }

    public static bool Remove(string path)
    {
      bool result = System.IO.File.Exists(path);

      if (result)
      {
        System.IO.File.Delete(path);
      }

      return result;
    }

    public static long Size(string path)
    {
      FileInfo fileInfo = new FileInfo(path);

      return fileInfo.Length;
    }
  }
}

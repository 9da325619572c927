/*
 * Keeps paths in one canonical form: both ends trimmed of slashes and spaces, the platform
 * separator replaced by the alternate one, and a bare drive given a trailing slash. Equals
 * compares that form, each Combine overload maps null parts to empty before System.IO.Path.Combine
 * and normalizes the result, and CommonPart splits two paths at their shared leading folders.
 */
using System;
using System.Xml;
using Dravaza.Storage;

namespace Dravaza.Factory
{
  public static class Path
  {
    public const string DiskDelimeter = ":";
    public static readonly char[] Slashes = { '\\', '/' };
    public static readonly char[] Trims = { '\\', '/', ' ' };

    /// <summary>
    /// Null passes through as null. On Windows " C:\Games\ " becomes "C:/Games", and "C:\" trims to
    /// "C:" and is given "/" back as "C:/".
    /// </summary>
    public static string Normalize(string path)
    {
      if (path != null)
      {
        path = path.Trim(Path.Trims).Replace(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);

        if (path.EndsWith(Path.DiskDelimeter))
        {
          path += System.IO.Path.AltDirectorySeparatorChar;
        }
      }

      return path;
    }

    public static bool Equals(string path1, string path2)
    {
      // Comparison is ordinal and case-sensitive, so "C:/a" and "c:/A" differ even though Windows
      // treats them as one path.
      return Normalize(path1) == Normalize(path2);
    }

    public static string Combine(string path1, string path2)
    {
      // System.IO.Path.Combine drops earlier parts when a later one is rooted; Combine("C:/A",
      // null, "b") yields "C:/A/b" on Windows.
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty));
    }

    public static string Combine(string path1, string path2, string path3)
    {
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty, path3 ?? string.Empty));
    }

    public static string Combine(string path1, string path2, string path3, string path4)
    {
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty, path3 ?? string.Empty, path4 ?? string.Empty));
    }

    public static string Combine(string path1, string path2, string path3, string path4, string path5)
    {
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty, path3 ?? string.Empty, path4 ?? string.Empty, path5 ?? string.Empty));
    }

    public static string Combine(string path1, string path2, string path3, string path4, string path5, string path6)
    {
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty, path3 ?? string.Empty, path4 ?? string.Empty, path5 ?? string.Empty, path6 ?? string.Empty));
    }

    public static string Combine(string path1, string path2, string path3, string path4, string path5, string path6, string path7)
    {
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty, path3 ?? string.Empty, path4 ?? string.Empty, path5 ?? string.Empty, path6 ?? string.Empty, path7 ?? string.Empty));
    }

    public static string Combine(string path1, string path2, string path3, string path4, string path5, string path6, string path7, string path8)
    {
      return Normalize(System.IO.Path.Combine(path1 ?? string.Empty, path2 ?? string.Empty, path3 ?? string.Empty, path4 ?? string.Empty, path5 ?? string.Empty, path6 ?? string.Empty, path7 ?? string.Empty, path8 ?? string.Empty));
    }

    public static string Generate(XmlNode xmlNode)
    {
      return Normalize(Xml.Value.Generate(xmlNode));
    }

    public static class CommonPart
    {
      /// <summary>
      /// Length of the shared case-sensitive leading run, 0 when either side is null or empty. The
      /// shorter string drives the loop so indexing the other stays in range.
      /// </summary>
      public static int CountIdenticalCharacters(string value1, string value2)
      {
        int value = 0;

        if (string.IsNullOrEmpty(value1))
        {
          return value;
        }

        if (string.IsNullOrEmpty(value2))
        {
          return value;
        }

        if (value1.Length > value2.Length)
        {
          string newValue = value1;

          value1 = value2;
          value2 = newValue;
        }

        foreach (char symbol in value1)
        {
          if (symbol != value2[value])
          {
            break;
          }

          value++;
        }

        return value;
      }

      public static Dravaza.Model.CommonPart Select(string value1, string value2)
      {
        // Both inputs must be non-null: a null one normalizes to null and makes Substring or
        // Remove throw.
        value1 = Dravaza.Factory.Path.Normalize(value1);
        value2 = Dravaza.Factory.Path.Normalize(value2);

        int count = CommonPart.CountIdenticalCharacters(value1, value2);

        // A prefix that ends inside a folder name on either side is cut back to the last
        // separator, so "a/bc" and "a/bd" give "a", "bc", "bd".
        if (count > 0 && ((count < value1.Length && value1[count] != System.IO.Path.AltDirectorySeparatorChar) || (count < value2.Length && value2[count] != System.IO.Path.AltDirectorySeparatorChar)))
        {
          // For "ab/cd" and "ab/ce" count 4 falls to LastIndexOf 2 plus 1, so 3; with no separator
          // LastIndexOf gives -1, so "abc" and "abd" share nothing.
          count = value1.LastIndexOf(System.IO.Path.AltDirectorySeparatorChar, count - 1) + 1;
        }

        // Each part is normalized again, so cut slashes are tidied: "a/b" and "a/b/c" give "a/b",
        // "" and "c".
        return new Dravaza.Model.CommonPart
        {
          Common = Dravaza.Factory.Path.Normalize(value1.Substring(0, count)),
          First = Dravaza.Factory.Path.Normalize(value1.Remove(0, count)),
          Secondary = Dravaza.Factory.Path.Normalize(value2.Remove(0, count))
        };
      }
    }
  }
}

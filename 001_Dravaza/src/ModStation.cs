/*
 * Finds this product's programs from the application base folder. It also keeps a per-user
 * instance id in a file under local application data. Version loads the main executable's version
 * information only when that file exists and gives null otherwise, so a missing install does not
 * throw FileNotFound.
 */
using System;
using System.IO;

namespace Dravaza
{
  /// <summary>
  /// The installed programs of this product, in the folder of the running program, and the user's
  /// data folder with its instance id.
  /// </summary>
  public static class ModStation
  {
    public const string FileName = "SelreVik.ModStation.exe";

    public static string Path
    {
      get
      {
        // Path is normalized through Factory.Path, while FullPath combines the base folder as
        // given, so the two need not have the same form.
        return Factory.Path.Normalize(AppDomain.CurrentDomain.BaseDirectory);
      }
    }

    public static string FullPath
    {
      get
      {
        return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ModStation.FileName);
      }
    }

    public static bool IsInstalled
    {
      get
      {
        return System.IO.File.Exists(ModStation.FullPath);
      }
    }

    public static string Version
    {
      get
      {
        return ModStation.IsInstalled ? Storage.Executable.Load(ModStation.FullPath).Version : null;
      }
    }

    public static class Data
    {
      public const string IdFileName = "Id";

      /// <summary>
      /// Caches the id for the life of the process. Null means Id has not been read yet.
      /// </summary>
      private static Guid? id = null;

      public static string Path
      {
        get
        {
          return System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Company.Name, "ModStation");
        }
      }

      /// <summary>
      /// Made once and kept in the data folder, so it names this installation across starts.
      /// </summary>
      public static Guid Id
      {
        get
        {
          if (id == null)
          {
            string path = System.IO.Path.Combine(Data.Path, Data.IdFileName);

            // A missing file and text that is not a GUID both lead to a new id, which then
            // overwrites the file.
            if (!(System.IO.File.Exists(path) && Guid.TryParse(System.IO.File.ReadAllText(path), out Guid value)))
            {
              value = Guid.NewGuid();
              // The folder is created first because File.WriteAllText does not create missing
              // folders.
              Directory.CreateDirectory(Data.Path);
              System.IO.File.WriteAllText(path, value.ToString());
            }

            id = value;
          }

          return id.Value;
        }
      }
    }

    public static class Diagnosis
    {
      public const string FileName = "SelreVik.ModStation.Diagnosis.exe";

      public static string FullPath
      {
        get
        {
          return System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Diagnosis.FileName);
        }
      }
    }
  }
}

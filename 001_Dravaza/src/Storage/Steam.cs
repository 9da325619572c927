/*
 * Finds the SelreVik install through Steam and loads it as a client. The chain runs from the
 * registry Steam path to library folders in steamapps/libraryfolders.vdf, to the first library
 * holding the app manifest, to its AppState.installdir under common; each level caches its result
 * in a static field and Reset clears them all. Load gathers preferences, runner, executables and
 * extensions into a Client.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ValveDataFormat.Model;
using Dravaza.Factory;

namespace Dravaza.Storage
{
  public static class Steam
  {
    private static string path = null;

    /// <summary>
    /// Forgets every cached lookup.
    /// </summary>
    public static void Reset()
    {
      path = null;
      Folders.Reset();
      SelreVik.Reset();
    }

    public static string Path
    {
      get
      {
        if (path == null)
        {
          // If the registry yields null, nothing is cached and the next read asks again.
          path = Dravaza.Registry.CurrentUser.Software.Valve.Steam.Path;
        }

        return path;
      }
    }

    public static class Folders
    {
      public const string FileName = "libraryfolders.vdf";

      public const string SubPath = "steamapps";

      public const string PathKey = "LibraryFolders";

      private static string[] paths = null;

      internal static void Reset()
      {
        paths = null;
      }

      public static string[] Paths
      {
        get
        {
          if (paths == null)
          {
            string steamapps = Factory.Path.Combine(Steam.Path, Folders.SubPath);

            // Steam's own steamapps always comes first, so it is searched before any other
            // library.
            List<string> tempPaths = new List<string> { steamapps };

            Item item = ValveDataFormat.Factory.Item.Find(ValveDataFormat.Storage.Item.Load(Factory.Path.Combine(steamapps, Folders.FileName)), Folders.PathKey);

            // could be null
            if (item != null)
            {
              foreach (Item newItem in item.Children)
              {
                // Each child value is a library root; only existing folders are kept, so "D:\Lib"
                // becomes "D:/Lib/steamapps".
                if (Directory.Exists(newItem.Value))
                {
                  tempPaths.Add(Factory.Path.Combine(newItem.Value, Folders.SubPath));
                }
              }
            }

            paths = tempPaths.ToArray();
          }

          return paths;
        }
      }
    }

    public static class SelreVik
    {
      public const string PathKey = "AppState.installdir";

      public const string SubPath = "common";

      private static string path = null;

      internal static void Reset()
      {
        path = null;
        ApplicationConfigurationFile.Reset();
      }

      public static string Path
      {
        get
        {
          if (path == null)
          {
            // Empty is stored before the lookup, so a missing manifest, a missing key or an
            // exception during the lookup all leave empty cached until Reset.
            path = string.Empty;

            Item item = ValveDataFormat.Factory.Item.Find(ValveDataFormat.Storage.Item.Load(Steam.SelreVik.ApplicationConfigurationFile.Path), Steam.SelreVik.PathKey);

            // could be null
            if (item != null && !string.IsNullOrEmpty(item.Value))
            {
              // "D:/Lib/steamapps/appmanifest_552990.acf" with installdir "Game" gives
              // "D:/Lib/steamapps/common/Game".
              path = Factory.Path.Combine(System.IO.Path.GetDirectoryName(Steam.SelreVik.ApplicationConfigurationFile.Path), Steam.SelreVik.SubPath, item.Value);
            }
          }

          return path;
        }
      }

      public static class ApplicationConfigurationFile
      {
        public const string FileName = "appmanifest_552990.acf";

        private static string path = null;

        internal static void Reset()
        {
          path = null;
        }

        public static string Path
        {
          get
          {
            if (path == null)
            {
              // As above, empty is cached first so a manifest found in no library is not searched
              // for again until Reset.
              path = string.Empty;

              string[] steamApps = Steam.Folders.Paths;

              for (int i = 0; i < steamApps.Length; i++)
              {
                // Libraries are tried in Folders.Paths order and the first one holding the
                // manifest wins.
                string steamApp = Factory.Path.Combine(steamApps[i], Steam.SelreVik.ApplicationConfigurationFile.FileName);

                if (File.Exists(steamApp))
                {
                  path = steamApp;

                  break;
                }
              }
            }

            return path;
          }
        }
      }

      /// <summary>
      /// Steps run in order and any exception propagates; the SelreVik.Client property in
      /// Dravaza.Steam is what catches and logs it.
      /// </summary>
      public static Dravaza.Model.Client Load(string path)
      {
        path = Factory.Path.Normalize(path);

        Logger.Log("[Steam][Detect]" + path);

        Dravaza.Model.Preferences preferences = Dravaza.Storage.SelreVik.Preferences.Load(path);

        Dravaza.Model.Executable runner = Dravaza.Storage.SelreVik.Executable.Load(path);

        Dravaza.Model.Executables executables = Dravaza.Storage.SelreVik.Executables.MaximumVersion(Factory.Path.Combine(path, "bin"));

        // Throws CannotDetectVersion when the executables from bin lack version info or its
        // product name, description or version, before extensions are loaded.
        Factory.Version.Validate(executables.VersionInfo);

        Dravaza.Model.Extensions extensions = Dravaza.Storage.SelreVik.Extensions.Load(executables.Path);

        return new Dravaza.Model.Client
        {
          Abbreviation = "WOWS",
          Platform = "Steam",
          Path = path,
          Realm = preferences?.Realm,
          Version = executables?.Version,
          Executables = executables,
          Runner = runner,
          Extensions = extensions
        };
      }
    }
  }
}

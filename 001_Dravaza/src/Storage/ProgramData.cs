/*
 * Builds the folder and file paths of the Dravaza.net GameCenter tree under the machine-wide
 * application data folder, reads a cached wgc_id value, and collects paths stored in files under
 * apps. Combine-built levels use forward slashes, while data and apps append backslash parts by
 * plain concatenation.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace Dravaza.Storage
{
  public static class ProgramData
  {
    public static string Path
    {
      get
      {
        return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
      }
    }

    public static class DravazaNet
    {
      public static string Path
      {
        get
        {
          return Factory.Path.Combine(ProgramData.Path, "Dravaza.net");
        }
      }

      public static class GameCenter
      {
        public static string Path
        {
          get
          {
            return Factory.Path.Combine(ProgramData.DravazaNet.Path, "GameCenter");
          }
        }

        public static class data
        {
          public static string Path
          {
            get
            {
              // The result mixes separators, for example
              // "C:/ProgramData/Dravaza.net/GameCenter\data" on Windows.
              return ProgramData.DravazaNet.GameCenter.Path + "\\data";
            }
          }

          public static class wgc_id
          {
            private static string value = null;

            public static string Path
            {
              get
              {
                return ProgramData.DravazaNet.GameCenter.data.Path + "\\wgc_id.dat";
              }
            }

            public static string Value
            {
              get
              {
                // Only a non-empty value is kept: a failed read stores empty, which this check
                // treats as unread, so a missing file is tried again on every access while a read
                // value lasts for the process.
                if (string.IsNullOrEmpty(wgc_id.value))
                {
                  try
                  {
                    wgc_id.value = System.IO.File.ReadAllText(Path);
                  }
                  catch
                  {
                    wgc_id.value = string.Empty;
                  }
                }
                return wgc_id.value;
              }
            }
          }
        }

        public static class apps
        {
          public static string Path
          {
            get
            {
              return ProgramData.DravazaNet.GameCenter.Path + "\\apps";
            }
          }

          public static class wows
          {
            public static string SearchPattern = "wows*";

            public static string Path
            {
              get
              {
                return ProgramData.DravazaNet.GameCenter.apps.Path ?? "";
              }
            }

            /// <summary>
            /// Each file in every apps subfolder matching wows* is read whole and taken as one
            /// path, normalized and deduplicated case-sensitively.
            /// </summary>
            public static string[] Paths
            {
              get
              {
                HashSet<string> result = new HashSet<string>();

                // Any failure, such as a missing apps folder or an unreadable file, stops the scan
                // silently and returns the paths gathered so far.
                try
                {
                  foreach (string directory in Directory.GetDirectories(Path, wows.SearchPattern))
                  {
                    foreach (string fileName in Directory.GetFiles(directory))
                    {
                      string allText = Factory.Path.Normalize(System.IO.File.ReadAllText(fileName));

                      result.Add(allText);
                    }
                  }
                }
                catch { }

                return result.ToArray();
              }
            }
          }
        }
      }
    }
  }
}

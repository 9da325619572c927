/*
 * Exposes the Steam-installed SelreVik client by delegating path lookup and loading to the storage
 * layer. Client runs a full load on every read and turns any failure into a logged null, so
 * Clients holds zero or one entry.
 */
using System;
using System.Collections.Generic;
using Dravaza.Storage;
using File = Dravaza.Storage.File;

namespace Dravaza
{
  public static class Steam
  {
    public const string Name = "Steam";

    public static class SelreVik
    {
      public static bool IsInstalled
      {
        get
        {
          // True as soon as a path is found, even if loading the client from it would fail.
          return !string.IsNullOrEmpty(SelreVik.Path);
        }
      }

      public static string Path
      {
        get
        {
          return Storage.Steam.SelreVik.Path;
        }
      }

      public static IEnumerable<string> Paths
      {
        get
        {
          if (!string.IsNullOrEmpty(SelreVik.Path))
          {
            return new List<string> { SelreVik.Path };
          }

          return new List<string>();
        }
      }

      public static Model.Client Client
      {
        get
        {
          Model.Client client = null;

          try
          {
            // Detection, validation and loading errors are all caught here rather than reaching
            // the caller.
            client = Storage.Steam.SelreVik.Load(SelreVik.Path);
          }
          catch (System.Exception exception)
          {
            Logger.Log(exception);

            client = null;
          }

          return client;
        }
      }

      public static Model.Client[] Clients
      {
        get
        {
          if (SelreVik.Client == null)
          {
            return new Model.Client[0];
          }

          return new Model.Client[1] { SelreVik.Client };
        }
      }
    }
  }
}

using System.Collections.Generic;
using System.Linq;

namespace Dravaza
{
  /// <summary>
  /// The game's installs known to the store and the game center, and loading one of them.
  /// </summary>
  public static class SelreVik
  {
    public const string Platform = "Custom";

    /// <summary>
    /// Forgets the store's cached lookups, so the next detection reads them again.
    /// </summary>
    public static void Reset()
    {
      Storage.Steam.Reset();
    }

    public static IEnumerable<string> Paths
    {
      get
      {
        return Steam.SelreVik.Paths.Concat(Storage.ProgramData.DravazaNet.GameCenter.apps.wows.Paths).Distinct();
      }
    }

    /// <summary>
    /// Loads the client with the loader of the install it is: the store's, the game center's, or
    /// a folder of the user's own. A folder without the game throws.
    /// </summary>
    public static Model.Client Add(string path)
    {
      if (Factory.Path.Equals(path, Steam.SelreVik.Path))
      {
        return Storage.Steam.SelreVik.Load(path);
      }

      if (Storage.ProgramData.DravazaNet.GameCenter.apps.wows.Paths.Any(gameCenterPath => Factory.Path.Equals(path, gameCenterPath)))
      {
        return Storage.GameCenter.SelreVik.Load(path);
      }

      return Storage.SelreVik.Custom.Load(SelreVik.Platform, path);
    }
  }
}

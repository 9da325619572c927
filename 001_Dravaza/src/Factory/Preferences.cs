/*
 * Checks loaded preferences in a fixed order and throws on the first problem: a null model as
 * InvalidPath, then an empty Version, then an empty Realm, each naming the path and key.
 */
using System;
using Dravaza.Factory;
using Dravaza.Model;

namespace Dravaza.Factory
{
  public static class Preferences
  {
    public static void Validate(string path, Model.Preferences model, string realmKey, string versionKey)
    {
      if (model == null)
      {
        throw new InvalidPath(path, null);
      }

      if (string.IsNullOrEmpty(model.Version))
      {
        throw new CannotDetectVersion(path, versionKey);
      }

      if (string.IsNullOrEmpty(model.Realm))
      {
        throw new CannotDetectRealm(path, realmKey);
      }
    }
  }
}

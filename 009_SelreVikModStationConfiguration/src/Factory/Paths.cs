/*
 * Converts paths between a raw list of realm and value pairs and the model, which groups several
 * values under each realm. Reading adds each pair in order. Writing emits one raw entry per value,
 * realm by realm, and returns null when that yields no entries.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    public static class Paths
    {
        public static Model.Paths Generate(IEnumerable<Model.Raw.Path> rawPaths)
        {
            Model.Paths paths = new Model.Paths();
            if (rawPaths != null)
            {
                foreach (var rawPath in rawPaths)
                {
                    paths.Add(rawPath.Realm, rawPath.Value);
                }
            }

            return paths;
        }

        public static List<Model.Raw.Path> Generate(Model.Paths paths)
        {
            List<Model.Raw.Path> rawPaths = null;
            if (paths != null)
            {
                rawPaths = new List<Model.Raw.Path>();

                foreach (var realm in paths.Keys)
                {
                    // The AnyRealm key is written with a null Realm, so the Realm attribute is
                    // left out for that key's entries.
                    var path = realm == Model.Paths.AnyRealm ? null : realm;
                    foreach (var value in paths[realm])
                    {
                        var rawPath = new Model.Raw.Path
                        {
                            Realm = path,
                            Value = value,
                        };

                        rawPaths.Add(rawPath);
                    }
                }
            }

            if (rawPaths != null && rawPaths.Count > 0)
            {
                return rawPaths;
            }

            return null;
        }
    }
}

/*
 * Converts patches between a raw list of realm and value pairs and the model's per-realm map.
 * Reading assigns by realm, so a later entry for the same realm overwrites an earlier one. Writing
 * returns null when there is nothing to write.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    using SelreVik.Model;

    public static class Patches
    {
        public static Model.Patches Generate(IEnumerable<Model.Raw.Patch> rawPatches)
        {
            Model.Patches patches = new Model.Patches();
            if (rawPatches != null)
            {
                foreach (var rawPatch in rawPatches)
                {
                    patches[rawPatch.Realm] = rawPatch.Value;
                }
            }

            return patches;
        }

        public static List<Model.Raw.Patch> Generate(Model.Patches patches)
        {
            List<Model.Raw.Patch> rawPatches = null;
            if (patches != null)
            {
                rawPatches = new List<Model.Raw.Patch>();

                foreach (var realm in patches.Keys)
                {
                    var patch = new Model.Raw.Patch
                    {
                        Realm = realm == string.Empty ? null : realm,
                        Value = patches[realm],
                    };

                    rawPatches.Add(patch);
                }
            }

            if (rawPatches != null && rawPatches.Count > 0)
            {
                return rawPatches;
            }

            return null;
        }
    }
}

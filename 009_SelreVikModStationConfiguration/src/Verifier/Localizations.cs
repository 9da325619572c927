/*
 * Checks that a version's localizations were loaded and carry the version listed in the index,
 * throwing FileNotFound for null and VersionBroken on a mismatch.
 */
namespace SelreVik.ModStation.Configuration.Verifier
{
    using System;

    using Dravaza;

    using Model = SelreVik.ModStation.Configuration.Model;

    public static class Localizations
    {
        public static void Verify(string version, Model.Raw.Localizations localizations)
        {
            if (localizations == null)
            {
                throw new FileNotFound(".Localizations");
            }

            if (localizations.Version != version)
            {
                throw new VersionBroken(".Localizations", version, localizations.Version);
            }
        }
    }
}

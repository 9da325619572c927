/*
 * Checks one version's additions against its configuration: the file must be loaded and carry the
 * expected version, and every modification name an addition refers to must appear among the names
 * generated from the configuration. The first failure throws.
 */
namespace SelreVik.ModStation.Configuration.Verifier
{
    using System.Collections.Generic;

    using Dravaza;

    using Factory = SelreVik.ModStation.Configuration.Factory;
    using Addition = SelreVik.ModStation.Configuration.Model.Raw.Addition;
    using Addtions = SelreVik.ModStation.Configuration.Model.Raw.Additions;
    using RawConfiguration = SelreVik.ModStation.Configuration.Model.Raw.Configuration;

    public static class Additions
    {
        public static void Verify(string version, RawConfiguration configuration, Addtions additions)
        {
            if (additions == null)
            {
                throw new FileNotFound(".Additions");
            }
            if (additions.Version != version)
            {
                throw new global::SelreVik.ModStation.Configuration.VersionBroken(".Additions", version, additions.Version);
            }

            // The allowed names are built once, then each addition's modifications are expanded
            // and looked up; for example, a missing name "X" throws InvalidAddition(version, "X").
            HashSet<string> names = Factory.Items.Names.Generate(configuration);
            foreach (Addition addition in additions)
            {
                foreach (string name in Factory.Addition.Generate(addition.Modifications))
                {
                    if (!names.Contains(name))
                    {
                        throw new InvalidAddition(version, name);
                    }
                }
            }
        }

    }
}

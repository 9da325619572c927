/*
 * Builds the model collection of additions from the raw list, and builds the raw list back.
 * Reading returns null for a null raw list. Otherwise it keys each addition by its set of
 * modification names and gathers every name seen into CompleteSet. Writing returns null unless
 * both the configuration and its Additions exist, and it stamps the raw list with the
 * configuration's version.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    public static class Additions
    {
        public static Model.Additions Generate(Model.Raw.Additions rawAdditions)
        {
            Model.Additions additions = null;
            if (rawAdditions != null)
            {
                additions = new Model.Additions
                {
                    CompleteSet = new HashSet<string>(),
                };

                foreach (var rawAddition in rawAdditions)
                {
                    var addition = Addition.Generate(rawAddition);

                    additions[addition.ModificationNames] = addition;
                    // CompleteSet is the union over all raw entries, so a name used by several
                    // additions appears once.
                    additions.CompleteSet.UnionWith(addition.ModificationNames);
                }
            }

            return additions;
        }

        public static Model.Raw.Additions Generate(Model.Configuration configuration)
        {
            Model.Raw.Additions rawAdditions = null;
            if (configuration != null
                && configuration.Additions != null)
            {
                rawAdditions = new Model.Raw.Additions
                {
                    Version = configuration.Version,
                };

                foreach (var addition in configuration.Additions.Values)
                {
                    var rawAddition = Addition.Generate(addition);

                    rawAdditions.Add(rawAddition);
                }
            }

            return rawAdditions;
        }
    }
}

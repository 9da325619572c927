/*
 * Converts an addition between its raw form, which holds the modification names as one
 * semicolon-joined string, and its model form, which holds them as a set of strings. From and To
 * pass through unchanged in both directions.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    public static class Addition
    {
        public static Model.Addition Generate(Model.Raw.Addition rawAddition)
        {
            var addition = new Model.Addition
            {
                ModificationNames = Generate(rawAddition.Modifications),
                From              = rawAddition.From,
                To                = rawAddition.To,
            };

            return addition;
        }

        public static Model.Raw.Addition Generate(Model.Addition addition)
        {
            var rawAddition = new Model.Raw.Addition
            {
                Modifications = Generate(addition.ModificationNames),
                From          = addition.From,
                To            = addition.To,
            };

            return rawAddition;
        }

        public static HashSet<string> Generate(string rawModifications)
        {
            HashSet<string> modificationNames = new HashSet<string>();
            // Split keeps empty pieces and the set drops repeats, so "a;b;a" gives {a, b} and
            // "a;;b" also adds an empty name. The input must be non-null, because Split is called
            // on it directly.
            string[] names = rawModifications.Split(';');
            foreach (var name in names)
            {
                modificationNames.Add(name);
            }

            return modificationNames;
        }

        private static string Generate(HashSet<string> modificationNames)
        {
            // The joined order follows the set's enumeration order, so the rebuilt string may list
            // names differently from the text that was read.
            return string.Join(";", modificationNames);
        }
    }
}

/*
 * Collects the names of the non-leaf items in a configuration tree into a set. The public overload
 * creates the set, walks the configuration as an item, and returns the set. The private overload
 * fills that same set in place, depth first, through each item's children.
 */
using System.Collections.Generic;
using SelreVik.ModStation.Configuration.Model;

namespace SelreVik.ModStation.Configuration.Factory
{
    public static class Groups
    {
        public static class Names
        {
            public static HashSet<string> Generate(Model.Configuration configuration)
            {
                var names = new HashSet<string> { };
                Generate(configuration, names);
                return names;
            }

            private static void Generate(Model.Item item, HashSet<string> names)
            {
                // A null item or a leaf ends that branch: neither its name nor anything below it
                // is collected. Repeated names collapse into one set entry.
                if (item != null && !item.IsLeaf)
                {
                    names.Add(item.Name);
                    if (item.Items != null)
                    {
                        foreach (Model.Item child in item.Items)
                        {
                            Generate(child, names);
                        }
                    }
                }
            }
        }
    }
}

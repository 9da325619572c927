/*
 * Converts the tree of configuration items between raw and model form, recursing into child items,
 * and lists every item name in a raw configuration. Reading attaches to each item the localization
 * found under its name, and it drops items that have neither child items nor paths. Writing
 * returns null rather than an empty list. Names walks the raw tree depth-first into a set.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    public static class Items
    {
        public static Model.Items Generate(IEnumerable<Model.Raw.Item> rawItems, Model.Raw.Localizations rawLocalizations)
        {
            Model.Items items = new Model.Items();
            if (rawItems != null)
            {
                foreach (var rawItem in rawItems)
                {
                    // rawLocalizations is used without a null check, so it must be non-null
                    // whenever rawItems holds entries.
                    var item = new Model.Item(rawItem.Kind, rawItem.Name, Dravaza.Factory.Attribute.Boolean.Generate(rawItem.Enabled))
                    {
                        Items        = Factory.Items.Generate(rawItem.Items, rawLocalizations),
                        Paths        = Factory.Paths.Generate(rawItem.Paths),
                        Patches      = Factory.Patches.Generate(rawItem.Patches),
                        Localization = Factory.Localization.Generate(rawLocalizations.Find(rawItem.Name)),
                    };

                    // An item with only patches, or with nothing, is skipped. Children are
                    // generated first, so a parent whose children were all skipped and that has no
                    // paths of its own is skipped too.
                    if (item.Items.Count != 0 || item.Paths.Count != 0)
                    {
                        items.Add(item);
                    }
                }
            }

            return items;
        }

        public static List<Model.Raw.Item> Generate(Model.Items items)
        {
            List<Model.Raw.Item> rawItems = null;
            if (items != null)
            {
                rawItems = new List<Model.Raw.Item>();
                foreach (var item in items)
                {
                    var rawItem = new Model.Raw.Item
                    {
                        Kind    = item.Kind,
                        Name    = item.Name,
                        Enabled = Dravaza.Factory.Attribute.Boolean.Generate(item.Enabled),
                        Items   = Factory.Items.Generate(item.Items),
                        Paths   = Factory.Paths.Generate(item.Paths),
                        Patches = Factory.Patches.Generate(item.Patches),
                    };

                    rawItems.Add(rawItem);
                }
            }

            // An empty result becomes null, matching Paths and Patches, so a leaf item writes no
            // Items list.
            if (rawItems != null && rawItems.Count > 0)
            {
                return rawItems;
            }

            return null;
        }

        #region Specific Types

        public static class Names
        {
            public static HashSet<string> Generate(Model.Raw.Configuration configuration)
            {
                HashSet<string> names = new HashSet<string>();
                Generate(names, configuration.Items);

                return names;
            }

            private static void Generate(HashSet<string> names, List<Model.Raw.Item> items)
            {
                if (items != null)
                {
                    foreach (var item in items)
                    {
                        // The same name used at several places in the tree collapses into one set
                        // entry.
                        names.Add(item.Name);

                        Generate(names, item.Items);
                    }
                }
            }
        }

        #endregion // Specific Types
    }
}

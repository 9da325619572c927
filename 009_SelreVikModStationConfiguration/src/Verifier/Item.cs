/*
 * Recursive checks on one item and its subtree for paths, patches and localized previews. Each
 * method first judges the node itself, then passes its children to the matching Items method,
 * which calls back here for every child. IsEmpty is true only if nothing in the subtree has the
 * thing checked. IsStaffed fails when a node the rule requires lacks it.
 */
using SelreVik.ModStation.Configuration.Model;

namespace SelreVik.ModStation.Configuration.Verifier
{
    using System.Collections.Generic;

    public static class Item
    {
        public static class Paths
        {
            public static bool IsEmpty(Model.Item item)
            {
                // Any path on this node settles it as non-empty. Otherwise the children decide,
                // and a null item falls through to Items, which treats null as empty.
                if (item != null && item.Paths.Count > 0)
                {
                    return false;
                }
                return Items.Paths.IsEmpty(item?.Items);
            }

            public static bool IsStaffed(Model.Item item, HashSet<string> requiredNames)
            {
                // Only nodes whose names are in requiredNames must have paths. With required
                // {"a"}, a node "a" with no paths makes the subtree fail, while a node "b" with no
                // paths is accepted.
                if (item != null && requiredNames.Contains(item.Name) && item.Paths.Count == 0)
                {
                    return false;
                }
                return Items.Paths.IsStaffed(item?.Items, requiredNames);
            }
        }

        public static class Patches
        {
            public static bool IsEmpty(Model.Item item)
            {
                if (item != null && item.Patches.Count > 0)
                {
                    return false;
                }
                return Items.Patches.IsEmpty(item?.Items);
            }

            public static bool IsStaffed(Model.Item item, HashSet<string> requiredNames)
            {
                if (item != null && requiredNames.Contains(item.Name) && item.Patches.Count == 0)
                {
                    return false;
                }
                return Items.Patches.IsStaffed(item?.Items, requiredNames);
            }
        }

        public static class Localization
        {
            public static class Preview
            {
                public static bool IsEmpty(Model.Item item)
                {
                    // Only the per-language previews in Values are checked here; the Preview on
                    // the Localization object itself is not consulted.
                    if (item?.Localization != null)
                    {
                        foreach (Model.Localization localization in item.Localization.Values)
                        {
                            if (!string.IsNullOrEmpty(localization.Preview))
                            {
                                return false;
                            }
                        }
                    }
                    return Items.Localization.Preview.IsEmpty(item?.Items);
                }

                /// <summary>
                /// Here a null item, or missing or empty localization, counts as not staffed. This
                /// applies to every child too, since each one is checked through this method.
                /// </summary>
                public static bool IsStaffed(Model.Item item)
                {
                    if (item == null)
                    {
                        return false;
                    }
                    if (item.Localization == null)
                    {
                        return false;
                    }
                    if (item.Localization.Count == 0)
                    {
                        return false;
                    }
                    // A preview on the Localization object covers every language, so an empty
                    // per-language preview fails only when that shared preview is null.
                    var hasRootPreview = item.Localization.Preview != null;
                    foreach (Model.Localization localization in item.Localization.Values)
                    {
                        if (string.IsNullOrEmpty(localization.Preview) && !hasRootPreview)
                        {
                            return false;
                        }
                    }
                    return Items.Localization.Preview.IsStaffed(item.Items);
                }
            }
        }
    }
}

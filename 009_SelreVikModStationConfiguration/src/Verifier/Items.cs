/*
 * Applies the Item checks to each element of a child collection and stops at the first element
 * that decides the result. A null collection counts as empty for IsEmpty and as staffed for
 * IsStaffed. That way a node without children ends the mutual recursion with Item successfully.
 */
using SelreVik.ModStation.Configuration.Model;

namespace SelreVik.ModStation.Configuration.Verifier
{
    using System.Collections.Generic;

    public static class Items
    {
        public static class Paths
        {
            /// <summary>
            /// Returns false as soon as any item's subtree holds a path, and returns true when no
            /// subtree holds one.
            /// </summary>
            public static bool IsEmpty(Model.Items items)
            {
                if (items != null)
                {
                    foreach (Model.Item item in items)
                    {
                        if (!Item.Paths.IsEmpty(item))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Every item's subtree must pass; the same requiredNames set is passed down to every
            /// level.
            /// </summary>
            public static bool IsStaffed(Model.Items items, HashSet<string> requiredNames)
            {
                if (items != null)
                {
                    foreach (Model.Item item in items)
                    {
                        if (!Item.Paths.IsStaffed(item, requiredNames))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public static class Patches
        {
            /// <summary>
            /// Behaves like Paths.IsEmpty but looks at patches: any patch anywhere makes the
            /// collection non-empty.
            /// </summary>
            public static bool IsEmpty(Model.Items items)
            {
                if (items != null)
                {
                    foreach (Model.Item item in items)
                    {
                        if (!Item.Patches.IsEmpty(item))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }

            /// <summary>
            /// Behaves like Paths.IsStaffed, but a required name without patches fails the
            /// collection.
            /// </summary>
            public static bool IsStaffed(Model.Items items, HashSet<string> requiredNames)
            {
                if (items != null)
                {
                    foreach (Model.Item item in items)
                    {
                        if (!Item.Patches.IsStaffed(item, requiredNames))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public static class Localization
        {
            public static class Preview
            {
                /// <summary>
                /// True only when no item in any subtree has a non-empty per-language preview.
                /// </summary>
                public static bool IsEmpty(Model.Items items)
                {
                    if (items != null)
                    {
                        foreach (Model.Item item in items)
                        {
                            if (!Item.Localization.Preview.IsEmpty(item))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }

                /// <summary>
                /// Every item must have localization with previews, so one child without
                /// localization makes the whole collection fail.
                /// </summary>
                public static bool IsStaffed(Model.Items items)
                {
                    if (items != null)
                    {
                        foreach (Model.Item item in items)
                        {
                            if (!Item.Localization.Preview.IsStaffed(item))
                            {
                                return false;
                            }
                        }
                    }
                    return true;
                }
            }
        }
    }
}

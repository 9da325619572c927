/*
 * Checks a loaded ".Configuration" against the expected version, and offers IsEmpty and IsStaffed
 * queries for paths, patches and localization preview, each handing the work to the Item or Items
 * classes.
 */
namespace SelreVik.ModStation.Configuration.Verifier
{
    using System.Collections.Generic;

    using Dravaza;

    public static class Configuration
    {
        public static void Verify(string version, Model.Raw.Configuration configuration)
        {
            // Null means the file was missing or unreadable and is reported as FileNotFound;
            // versions use ordinary case-sensitive string equality, so "1.0" against "1.0.0"
            // throws VersionBroken.
            if (configuration == null)
            {
                throw new FileNotFound(".Configuration");
            }
            if (configuration.Version != version)
            {
                throw new VersionBroken(".Configuration", version, configuration.Version);
            }
        }

        public static class Paths
        {
            public static bool IsEmpty(Model.Configuration configuration)
            {
                return Item.Paths.IsEmpty(configuration);
            }

            /// <summary>
            /// Reads configuration.Items directly, so a null configuration throws
            /// NullReferenceException here, unlike the Localization.Preview checks.
            /// </summary>
            public static bool IsStaffed(Model.Configuration configuration, HashSet<string> requiredNames)
            {
                return Items.Paths.IsStaffed(configuration.Items, requiredNames);
            }
        }
        public static class Patches
        {
            public static bool IsEmpty(Model.Configuration configuration)
            {
                return Item.Patches.IsEmpty(configuration);
            }

            public static bool IsStaffed(Model.Configuration configuration, HashSet<string> requiredNames)
            {
                return Items.Patches.IsStaffed(configuration.Items, requiredNames);
            }
        }

        public static class Localization
        {
            public static class Preview
            {
                public static bool IsEmpty(Model.Configuration configuration)
                {
                    // The null-conditional passes null Items for a null configuration, leaving
                    // that case to the callee.
                    return Items.Localization.Preview.IsEmpty(configuration?.Items);
                }
                public static bool IsStaffed(Model.Configuration configuration)
                {
                    return Items.Localization.Preview.IsStaffed(configuration?.Items);
                }
            }
        }
    }
}

/*
 * Reads the realm and client version from preferences.xml under a folder by tag name, upper-casing
 * the realm and normalizing the version; either stays unset when its tag is absent. TextPath names
 * the tags, while XPath holds the equivalent XPath forms.
 */
namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class Preferences
        {
            public const string FileName = "preferences.xml";

            public static Model.Preferences Load(string path)
            {
                Logger.Log($"[Preferences][Load]{path}");
                var _paths = Text.Load(Factory.Path.Combine(path, FileName), TextPath.Tags);
                // A missing tag leaves the value at its default, so realm?.ToUpper() yields null
                // rather than throwing.
                _paths.TryGetValue(TextPath.Realm, out var realm);
                _paths.TryGetValue(TextPath.Version, out var version);

                return new Model.Preferences
                {
                    Realm = realm?.ToUpper(),
                    Version = Dravaza.Version.Normalize(version)
                };
            }

            public static class TextPath
            {
                public const string Realm   = "currentRealm";
                public const string Version = "clientVersion";

                public static readonly string[] Tags = new string[] { Realm, Version };
            }

            public static class XPath
            {
                /// <summary>
                /// Resolves to "scriptsPreferences/customization/currentRealm".
                /// </summary>
                public const string Realm = "scriptsPreferences/" + Storage.SelreVik.EngineConfig.XPath.Realm;
                public const string Version = "clientVersion";
            }
        }
    }
}

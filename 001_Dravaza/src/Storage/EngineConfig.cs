/*
 * Reads the realm from res/engine_config.xml inside a build folder, logging the folder first, and
 * returns it as the only value of a new engine config model.
 */
using Model = Dravaza.Model;

namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public static class EngineConfig
        {
            public const string FolderName = "res";
            public const string FileName = "engine_config.xml";

            public static Model.EngineConfig Load(string path)
            {
                Logger.Log($"[EngineConfig][Load]{path}");
                // The literal XPath passed below equals XPath.Realm, which Preferences.XPath also
                // extends.
                return new Model.EngineConfig
                {
                    Realm = Realm.Load(Factory.Path.Combine(path, FolderName), FileName, "customization/currentRealm")
                };
            }

            public static class XPath
            {
                public const string Realm = "customization/currentRealm";
            }
        }
    }
}

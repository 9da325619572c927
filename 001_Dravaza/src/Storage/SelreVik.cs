/*
 * Detects an installed client from its root folder and assembles a Client. The path is normalized
 * and logged, the root executable is loaded, the highest-version build under bin is chosen, its
 * version info is validated, and then engine config and extensions are read from that build's
 * folder. The one-argument overload uses "GameCenter" as platform name. Any step that throws stops
 * the load.
 */
using Dravaza.Model;

namespace Dravaza.Storage
{
    public static class GameCenter
    {
        public static class SelreVik
        {
            public static Client Load(string path)
            {
                return Load("GameCenter", path);
            }

            public static Client Load(string platform, string path)
            {
                var normalizedPath = Factory.Path.Normalize(path);
                Logger.Log($"[{platform}][Detect]{normalizedPath}");
                var executable = Storage.SelreVik.Executable.Load(normalizedPath);
                // Throws CannotDetectVersion when no build folder under bin loads.
                var executables = Storage.SelreVik.Executables.MaximumVersion(Factory.Path.Combine(normalizedPath, Storage.SelreVik.Binary.FolderName));
                Factory.Version.Validate(executables.VersionInfo);

                var engineConfig = Storage.SelreVik.EngineConfig.Load(executables.Path);
                var extensions = Storage.SelreVik.Extensions.Load(executables.Path);

                return new Client
                {
                    Abbreviation = Storage.SelreVik.Abbreviation,
                    Platform = platform,
                    Path = normalizedPath,
                    Realm = engineConfig?.Realm,
                    Version = executables?.Version,
                    Executables = executables,
                    Runner = executable,
                    Extensions = extensions
                };
            }
        }
    }
}

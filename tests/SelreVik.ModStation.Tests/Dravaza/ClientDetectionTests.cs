/*
 * Tests how Dravaza.SelreVik.Add detects a game folder and how the store install is found through
 * the registry and library files. Each test starts from an empty temporary folder and a reset
 * detection state, and Dispose removes the folder, the Valve registry subtree and the state again,
 * so tests stay independent. Install lays out a runner, two builds and realm settings, copying
 * this test assembly into bin/100 and the xUnit assembly into bin/200 so the builds carry
 * different file versions.
 */
using System;
using System.IO;
using Xunit;

namespace SelreVik.ModStation.Tests.Dravaza
{
    /// <summary>
    /// Game installs made up in a folder relative to the current one (paths are normalized without
    /// a leading slash), with real assemblies standing in as the game's executables.
    /// </summary>
    public class ClientDetectionTests : IDisposable
    {
        private const string Root = "ClientDetectionTests.tmp";

        private static readonly string Older = typeof(ClientDetectionTests).Assembly.Location;

        /// <summary>
        /// The build holding this copy is expected to win, so its file version must compare above
        /// the test assembly's.
        /// </summary>
        private static readonly string Newer = typeof(Xunit.FactAttribute).Assembly.Location;

        public ClientDetectionTests()
        {
            Directory.CreateDirectory(Root);
            global::Dravaza.SelreVik.Reset();
        }

        public void Dispose()
        {
            Directory.Delete(Root, true);
            // With false, a missing Valve key is no error, as only the store test creates it.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(@"Software\Valve", false);
            global::Dravaza.SelreVik.Reset();
        }

        private static string Install(string path, string realm)
        {
            Copy(Older, path, "SelreVik.exe");
            Copy(Older, path, "bin/100/bin64/SelreVik64.exe");
            Copy(Newer, path, "bin/200/bin32/SelreVik32.exe");
            // Both settings files give the realm in lower case; the assertions expect it
            // upper-cased as EU and NA.
            Write(path, "bin/200/res/engine_config.xml", $"<engine_config><customization><currentRealm>{realm}</currentRealm></customization></engine_config>");
            Write(path, "preferences.xml", $"<root>\n\t<clientVersion>\t0, 9, 5, 1 #1\t</clientVersion>\n\t<currentRealm>\t{realm}\t</currentRealm>\n</root>");
            return path;
        }

        private static void Copy(string from, string path, string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(path, fileName)));
            File.Copy(from, Path.Combine(path, fileName));
        }

        private static void Write(string path, string fileName, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(path, fileName)));
            File.WriteAllText(Path.Combine(path, fileName), text);
        }

        [Fact]
        public void AddDetectsTheNewestBuildOfAFolder()
        {
            var client = global::Dravaza.SelreVik.Add(Install(Root + "/Game", "eu"));

            // Added straight from a folder the client reports the Custom platform, while the store
            // install reports Steam.
            Assert.Equal("Custom", client.Platform);
            Assert.Equal("EU", client.Realm);
            Assert.Equal(global::Dravaza.Version.Normalize(System.Diagnostics.FileVersionInfo.GetVersionInfo(Newer).FileVersion), client.Version);
            // Executables and extensions point into bin/200, the build with the higher file
            // version, while the runner stays at the top-level SelreVik.exe.
            Assert.Equal(Root + "/Game/bin/200", client.Executables.Path);
            Assert.Equal("SelreVik.exe", client.Runner.FileName);
            Assert.Equal(Root + "/Game/bin/200/res_mods", client.Extensions.FullPath);
        }

        [Fact]
        public void StoreInstallIsFoundThroughRegistryLibrariesAndManifest()
        {
            // SteamPath leads to libraryfolders.vdf, which names a second library; its app
            // manifest gives installdir with escaped quotes, which must be unescaped to match a
            // folder name containing quotes.
            Microsoft.Win32.Registry.CurrentUser.CreateSubKey(@"Software\Valve\Steam").SetValue("SteamPath", Root + "/Steam");
            Write(Root, "Steam/steamapps/libraryfolders.vdf", "\"LibraryFolders\"\n{\n\t\"TimeNextStatsReport\"\t\"1\"\n\t\"1\"\t\"" + Root + "/Library\"\n}\n");
            Write(Root, "Library/steamapps/appmanifest_552990.acf", "\"AppState\"\n{\n\t\"appid\"\t\"552990\"\n\t\"installdir\"\t\"Selre \\\"Vik\\\"\"\n}\n");
            string path = Install(Root + "/Library/steamapps/common/Selre \"Vik\"", "na");

            Assert.Equal(path, global::Dravaza.Steam.SelreVik.Path);
            Assert.Contains(path, global::Dravaza.SelreVik.Paths);
            var client = global::Dravaza.SelreVik.Add(path);
            Assert.Equal("Steam", client.Platform);
            Assert.Equal("NA", client.Realm);
        }

        [Fact]
        public void FolderWithoutTheGameIsRefused()
        {
            // A folder without SelreVik.exe gives FileNotFound; with the runner and an empty
            // bin/100 there is no build executable to read a version from, giving
            // CannotDetectVersion.
            Assert.Throws<global::Dravaza.FileNotFound>(() => global::Dravaza.SelreVik.Add(Root));

            Copy(Older, Root, "SelreVik.exe");
            Directory.CreateDirectory(Root + "/bin/100");
            Assert.Throws<global::Dravaza.CannotDetectVersion>(() => global::Dravaza.SelreVik.Add(Root));
        }
    }
}

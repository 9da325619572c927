/*
 * Runs the engine's download, update, shared, install, unpack, file-step, repair and client-list
 * logic against the configuration files under stubs/configuration and a temporary folder. The
 * constructor points configuration storage at that folder and initializes the web host from the
 * stub's cache, and Dispose clears both settings and deletes the folder, so each test begins
 * without downloaded data. Most tests first run Helpers.Download, which plans and executes the
 * whole catalogue download, and then work on the resulting cache.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

namespace SelreVik.ModStation.Tests.Engine
{
    using Host = global::SelreVik.ModStation.Web.Host;
    using Storage = global::SelreVik.ModStation.Configuration.Storage;
    using Cache = global::SelreVik.ModStation.Configuration.Storage.Raw.Storage.Cache;
    using RawLoad = global::SelreVik.ModStation.Configuration.Model.Raw.Transaction.Load;
    using Steps = global::SelreVik.ModStation.Engine.Model.Transactions;
    using Step = global::SelreVik.ModStation.Engine.Factory.Model.Transaction;
    using Mod = global::SelreVik.ModStation.Modification.Model.Modification;
    using Client = global::SelreVik.ModStation.Engine.Model.Client;
    using Clients = global::SelreVik.ModStation.Engine.Model.Clients;
    using Game = global::Dravaza.Model;

    /// <summary>
    /// 012's transactions against a made-up client folder and the configuration stand-in
    /// (stubs/configuration), in a folder relative to the current one; the planners' steps are
    /// executed one after another as 008's Downloader.Execute does.
    /// </summary>
    public class EngineTests : IDisposable
    {
        private const string Root = "EngineTests.tmp";

        /// <summary>
        /// Find climbs parent folders until stubs/configuration exists, so the tests run from an
        /// output folder below it.
        /// </summary>
        private static readonly string Stub = Helpers.Find("stubs/configuration");

        /// <summary>
        /// One WebClient serves every request of a test and is disposed in Dispose.
        /// </summary>
        private readonly WebClient host = new WebClient();

        public EngineTests()
        {
            // Setting the storage path first keeps stored configurations and cached files under
            // Root, which Dispose deletes.
            Storage.Raw.Storage.Path = Root;
            Host.Initialize(Stub + "/cache", null, null);
        }

        public void Dispose()
        {
            host.Dispose();
            // These settings are static; resetting them keeps later tests from reading this
            // folder.
            Storage.Raw.Storage.Path = string.Empty;
            Host.Cache.Url = string.Empty;
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }

        private static string Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
            return path;
        }

        private Steps Download() => Helpers.Download(host);

        [Fact]
        public void DownloadLoadsRequiredFilesAndCopiesThemFromThePreviousVersion()
        {
            var steps = Download();

            Assert.Equal(12, steps.OfType<ModStation.Engine.Model.Load>().Count());
            var copy = Assert.Single(steps.OfType<ModStation.Engine.Model.Copy>());
            Assert.Equal(Cache.Combine("0.7.3.1", "Additions/Dot.Clock.xml"), copy.Path);
            Assert.Equal(File.ReadAllText(Stub + "/cache/0.7.2.1/Additions/Dot.Clock.xml"), File.ReadAllText(copy.Path));
            Assert.True(File.Exists(Cache.Combine("Shared", "UI.png")));
            // After the download no Crosshair.Dot.zip remains under 0.7.2.1.
            Assert.False(File.Exists(Cache.Combine("0.7.2.1", "Packages/Crosshair.Dot.zip")));
        }

        [Fact]
        public void UpdateRemovesRetiredVersionsAndLoadsOnlyNewSteps()
        {
            Download();
            var configurations = Storage.Configurations.Deserialize();
            var values = ModStation.Web.Transactions.Load(host, ModStation.Web.Configurations.Load(host));
            values.RemoveAll(x => x.Version == "0.7.2.1");
            values[0].Add(new RawLoad { Path = "Patches/UI.Clock.xml", IsRequired = true });

            var steps = ModStation.Engine.Factory.Model.Update.Transactions.Generate(configurations, values, host, CancellationToken.None);
            Helpers.Execute(steps);

            // The plan is one Remove for the withdrawn version, then three Loads, one of them the
            // new patch.
            Assert.Equal(new[] { "Remove", "Load", "Load", "Load" }, steps.Select(x => x.GetType().Name));
            Assert.False(Directory.Exists(Cache.Combine("0.7.2.1")));
            Assert.True(File.Exists(Cache.Combine("0.7.3.1", "Patches/UI.Clock.xml")));
        }

        [Fact]
        public void SharedReloadsTheSharedFiles()
        {
            Download();
            File.Delete(Cache.Combine("Shared", "UI.png"));

            // Shared transactions are read back from storage; five steps are planned and the
            // deleted UI.png returns.
            var steps = ModStation.Engine.Factory.Model.Shared.Transactions.Generate(Storage.Raw.Transactions.Deserialize("Shared"), host, CancellationToken.None);
            Helpers.Execute(steps);

            Assert.Equal(5, steps.Count);
            Assert.True(File.Exists(Cache.Combine("Shared", "UI.png")));
        }

        /// <summary>
        /// As 008's Installer: Backup, the planned steps, then Apply, or Restore after a failure,
        /// into a made-up client of the stand-in's version.
        /// </summary>
        [Fact]
        public void InstallStartsFromAnEmptyModsFolderAndAFailedOneLeavesItAsItWas()
        {
            Download();
            // Extensions point at bin/1, so its mods folder is bin/1/res_mods.
            var clientPath = Root + "/client/bin/1";
            var modsPath = clientPath + "/res_mods";
            // The build has a res/engine_config.xml before install; after installing UI.Clock a
            // res_mods/engine_config.xml with showClock true is expected.
            Write(clientPath + "/res/engine_config.xml", "<engine_config.xml><customization><currentRealm>RU</currentRealm></customization></engine_config.xml>");
            var client = new Client(new Game.Client { Version = "0.7.3.1", Realm = "RU", Executables = new Game.Executables(), Runner = new Game.Executable(), Extensions = new Game.Extensions { Path = clientPath } });
            client.Configuration = Storage.Configurations.Deserialize()["0.7.3.1"];
            var selected = new ModStation.Modification.Model.Modifications();
            // Each selected modification takes its package files and patch from the configuration
            // for the client's realm, matched to the client's transactions.
            foreach (var name in new[] { "Crosshair.Dot", "UI.Clock" })
                selected.Add(new Mod
                {
                    Name = name,
                    Enabled = true,
                    Package = ModStation.Engine.Factory.Model.Modifications.Files.Generate(client.Configuration.Path(client.Realm, name), client.Transactions),
                    Patch = ModStation.Engine.Factory.Model.Modifications.File.Generate(client.Configuration.Patch(client.Realm, name), client.Transactions),
                });
            var dot = selected.First(x => x.Name == "Crosshair.Dot");
            client.Modifications = new ModStation.Engine.Model.Modifications();
            // The setter raises its change on the WPF application's dispatcher, which Mono has not.
            typeof(ModStation.Engine.Model.Modifications).GetField("selected", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(client.Modifications, selected);
            // Restore runs before the rethrow, so after a failure the assertions see the folder
            // that Backup saved.
            Action install = () =>
            {
                ModStation.Engine.Storage.Modifications.Backup(client);
                try
                {
                    Helpers.Execute(ModStation.Engine.Factory.Model.Install.Transactions.Generate(client, host, CancellationToken.None));
                    ModStation.Engine.Storage.Modifications.Apply(client);
                }
                catch
                {
                    ModStation.Engine.Storage.Modifications.Restore(client);
                    throw;
                }
            };

            // The first install places both modifications; the cached Dot.Clock.xml becomes
            // gui/dot_clock.xml.
            install();
            Assert.Equal(File.ReadAllText(Cache.Combine("0.7.3.1", "Additions/Dot.Clock.xml")), File.ReadAllText(modsPath + "/gui/dot_clock.xml"));
            dot.Enabled = false;
            // Reinstalling with Crosshair.Dot disabled removes both its files, while UI.Clock's
            // clock.xml and engine_config.xml stay.
            install();

            Assert.False(File.Exists(modsPath + "/gui/crosshair/dot.xml"));
            Assert.False(File.Exists(modsPath + "/gui/dot_clock.xml"));
            Assert.True(File.Exists(modsPath + "/gui/clock.xml"));
            Assert.Contains("<showClock>true</showClock>", File.ReadAllText(modsPath + "/engine_config.xml"));

            dot.Enabled = true;
            // A package file absent from the cache makes the install throw; afterwards the mods
            // folder holds just the two files of the previous install and no .backup folder is
            // left.
            dot.Package = ModStation.Engine.Factory.Model.Modifications.Files.Generate(new List<string> { "Packages/Missing.zip" }, client.Transactions);
            Assert.ThrowsAny<Exception>(install);
            Assert.Equal(new[] { "engine_config.xml", "gui/clock.xml" }, Directory.GetFiles(modsPath, "*", SearchOption.AllDirectories).Select(x => x.Substring(modsPath.Length + 1)).OrderBy(x => x));
            Assert.False(Directory.Exists(modsPath + ".backup"));
        }

        [Fact]
        public void UnpackRefusesAnEntryOutsideTheTarget()
        {
            // The archive's only entry climbs out of the target with ../, so unpacking into
            // Root/mods would write Root/evil.txt.
            var zip = Root + "/evil.zip";
            Directory.CreateDirectory(Root);
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("../evil.txt").Open()))
                writer.Write("x");

            var unpack = Step.Unpack.Generate(zip, Root + "/mods", 1, "Evil", CancellationToken.None);

            // Execute returns a task, so Wait wraps the failure in AggregateException;
            // CannotUnpackFile inside it is the refusal, and nothing is written outside.
            var error = Assert.Throws<AggregateException>(() => unpack.Execute().Wait());
            Assert.IsType<ModStation.Engine.CannotUnpackFile>(error.InnerException);
            Assert.False(File.Exists(Root + "/evil.txt"));
        }

        [Fact]
        public void CopyReplacesALongerFileMoveAndRemoveTakeFilesAndFolders()
        {
            var from = Write(Root + "/a/from.txt", "new");
            // The target is longer than the source, so reading back exactly "new" shows the copy
            // replaced the whole file.
            var to = Write(Root + "/b/to.txt", "a much longer old text");

            Step.Copy.Generate(from, to, 1, 0, null, CancellationToken.None).Execute().Wait();
            Assert.Equal("new", File.ReadAllText(to));

            Step.Move.Generate(from, Root + "/c/moved.txt", 2, 0, null, CancellationToken.None).Execute().Wait();
            Assert.False(File.Exists(from));
            Assert.Equal("new", File.ReadAllText(Root + "/c/moved.txt"));
            // Source and destination name the same file through a ./ segment; the file must
            // survive with its text.
            Step.Move.Generate(Root + "/c/moved.txt", Root + "/c/./moved.txt", 2, 0, null, CancellationToken.None).Execute().Wait();
            Assert.Equal("new", File.ReadAllText(Root + "/c/moved.txt"));

            // Remove takes a file path and, in the next step, a folder path, deleting the folder
            // with its contents.
            Step.Remove.Generate(null, to, 3, null, CancellationToken.None).Execute().Wait();
            Step.Remove.Generate(null, Root + "/c", 4, null, CancellationToken.None).Execute().Wait();
            Assert.False(File.Exists(to));
            Assert.False(Directory.Exists(Root + "/c"));
        }

        [Fact]
        public void RepairRemovesTheRunnersPathsXmlAndPointsEachBuildToResMods()
        {
            // One paths.xml beside the runner and one in the build's bin64 folder; Repair deletes
            // the first and rewrites the second.
            var runner = Write(Root + "/client/paths.xml", "<root/>");
            var paths = Write(Root + "/client/bin/1/bin64/paths.xml", "<root><Paths><Path mode=\"x\">./res_mods/1</Path><Path>./res</Path><Path>./other</Path></Paths></root>");
            var game = new Game.Client
            {
                Runner = new Game.Executable { Path = Root + "/client" },
                Executables = new Game.Executables { new Game.Executable { Path = Root + "/client/bin/1/bin64" } },
                Extensions = new Game.Extensions { Path = Root + "/client/bin/1" }
            };

            ModStation.Engine.Factory.Model.Clients.Repair(new Clients { new Client(game) });

            Assert.False(File.Exists(runner));
            // The plain ./res entry becomes ..\res_mods, the build's res_mods seen from bin64,
            // while the entry with a mode attribute and ./other keep their values.
            Assert.Equal(new[] { "./res_mods/1", "..\\res_mods", "./other" }, System.Xml.Linq.XDocument.Load(paths).Descendants("Path").Select(x => x.Value));
        }

        [Fact]
        public void ClientsFindByPathAndKeepOneActive()
        {
            Func<string, Client> make = path => new Client(new Game.Client
            {
                Path = path,
                Executables = new Game.Executables(),
                Runner = new Game.Executable(),
                Extensions = new Game.Extensions()
            });
            var clients = new Clients();
            var events = new List<string>();
            clients.Added += (s, c) => events.Add("+" + c.Path);
            clients.Removed += (s, c) => events.Add("-" + c.Path);
            clients.ActiveChanged += (s, c) => events.Add("*" + c?.Path);
            var a = make("games/a");
            var b = make("games/b");

            clients.Add(a);
            clients.Add(b);
            a.IsActive = true;
            // Activating b deactivates a, and each activation raises one ActiveChanged.
            b.IsActive = true;

            // "/games/b/" finds the client at games/b, so leading and trailing slashes do not
            // matter; an unknown path gives null.
            Assert.Same(b, clients.Find("/games/b/"));
            Assert.Null(clients.Find("games/c"));
            Assert.False(a.IsActive);
            Assert.Same(b, clients.Active);

            // Removing the active client clears Active before it is removed, so the events end
            // with "*" and then "-games/b".
            clients.Remove(b);

            Assert.Null(clients.Active);
            Assert.Single(clients);
            Assert.Equal(new[] { "+games/a", "+games/b", "*games/a", "*games/b", "*", "-games/b" }, events);
        }
    }
}

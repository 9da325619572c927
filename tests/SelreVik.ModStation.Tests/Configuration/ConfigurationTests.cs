/*
 * Each test sets the raw storage path to a temporary folder and clears the host cache URL. Dispose
 * clears both, restores availability and removes the folder if it exists. Download points the host
 * at the local cache and fetches the catalogue through Helpers.Download, after which
 * Storage.Configurations.Deserialize reads it back. The tests cover how the root index chooses the
 * cache, availability and upgrade version, and how a wrong transaction count is refused on load.
 * They also cover how Actual picks a realm's newest release, realm paths over the fallback, raw
 * item cloning, and an item without localization.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace SelreVik.ModStation.Tests.Configuration
{
    using Host = global::SelreVik.ModStation.Web.Host;
    using Raw = global::SelreVik.ModStation.Configuration.Model.Raw;
    using Storage = global::SelreVik.ModStation.Configuration.Storage;

    /// <summary>
    /// The catalogue jobs of 016 (Web) and 009 (Configuration) against the stand-in of the
    /// configuration server, stubs/configuration, read through local paths relative to the
    /// current folder; the cache is written to a folder relative to it too.
    /// </summary>
    public class ConfigurationTests : IDisposable
    {
        private const string Root = "ConfigurationTests.tmp";

        /// <summary>
        /// Found once, when the class is first used, and shared by every test.
        /// </summary>
        private static readonly string Stub = Helpers.Find("stubs/configuration");

        public ConfigurationTests()
        {
            Storage.Raw.Storage.Path = Root;
            Host.Cache.Url = string.Empty;
        }

        public void Dispose()
        {
            // A chained assignment: both paths get the empty string.
            Storage.Raw.Storage.Path = Host.Cache.Url = string.Empty;
            global::Dravaza.Application.Current.Available = true;
            // A test that never writes the catalogue may leave no folder to delete.
            if (Directory.Exists(Root))
                Directory.Delete(Root, true);
        }

        private static void Download()
        {
            // The cache location is given directly, and no root index or version is passed.
            Host.Initialize(Stub + "/cache", null, null);
            using (var host = new WebClient())
                Helpers.Download(host);
        }

        [Fact]
        public void HostFollowsTheRootIndexAndThePreferredVersion()
        {
            using (var host = new WebClient())
            {
                Host.Initialize(null, Stub + "/Dravaza.ModStation.xml", null);
                Host.Load(host);
                Assert.Equal("../configuration/cache", Host.Cache.Url);
                Assert.True(global::Dravaza.Application.Current.Available);
                Assert.Equal("1.0.0.0", global::Dravaza.Application.Current.Upgrade.Version);
                Assert.Equal(Root + "/.Upgrade/SelreVik.ModStation.Setup.exe", global::Dravaza.Application.Current.Upgrade.Path);

                // Cleared before initializing again, the same reset the constructor does.
                Host.Cache.Url = string.Empty;
                // Preferring 0.9 selects a configuration marked unavailable, and the upgrade
                // version becomes 0.9.
                Host.Initialize(null, Stub + "/Dravaza.ModStation.xml", "0.9");
                Host.Load(host);
                Assert.False(global::Dravaza.Application.Current.Available);
                Assert.Equal("0.9", global::Dravaza.Application.Current.Upgrade.Version);
            }
        }

        [Fact]
        public void DownloadedCatalogueLoadsBackAndAWrongCountIsRefused()
        {
            Download();
            var configurations = Storage.Configurations.Deserialize();
            // The keys come back in order: the two releases, then Shared.
            Assert.Equal(new[] { "0.7.2.1", "0.7.3.1", "Shared" }, configurations.Keys);
            Assert.Equal(8, configurations["0.7.3.1"].Transactions.Count);
            Assert.Equal("0.7.2.1", configurations["0.7.3.1"].Transactions.From);

            // Saved back, a switched-off item stays off.
            configurations["0.7.3.1"].Find("Crosshair.Dot").Enabled = false;
            Storage.Configurations.Serialize(configurations);
            Assert.False(Storage.Configurations.Deserialize()["0.7.3.1"].Find("Crosshair.Dot").Enabled);

            // This cached index records each release's transaction count.
            var index = Storage.Raw.Storage.Cache.File.AbsolutePath(".Configurations");
            // Changing the recorded count from 8 to 9 makes it disagree with the 8 stored
            // transactions, so Deserialize throws CountBroken.
            File.WriteAllText(index, File.ReadAllText(index).Replace("\"0.7.3.1\" Transactions=\"8\"", "\"0.7.3.1\" Transactions=\"9\""));
            Assert.Throws<ModStation.Configuration.CountBroken>(() => Storage.Configurations.Deserialize());
        }

        [Fact]
        public void ActualPicksTheNewestReleaseOfTheRealmWithItsPathsOnly()
        {
            Download();
            var configurations = Storage.Configurations.Deserialize();

            var ru = configurations.Actual("RU");
            Assert.Equal("0.7.3.1", ru.Version);
            Assert.Equal(Raw.Item.FormKind.RadioButton, ru.Find("Crosshair").Kind);
            Assert.Equal(new[] { "Packages/Crosshair.Ring.zip" }, ru.Path("RU", "Crosshair.Ring"));
            Assert.Equal("Patches/UI.Clock.xml", ru.Patch("RU", "UI.Clock"));

            var eu = configurations.Actual("eu");
            Assert.Equal("0.7.2.1", eu.Version);
            Assert.Null(eu.Find("Crosshair.Ring"));
            Assert.NotNull(eu.Find("Crosshair.Dot"));
            // A realm with no release gives null.
            Assert.Null(configurations.Actual("NA"));

            using (var host = new WebClient())
            {
                // The freshly loaded index matches the catalogue until the second release of its
                // second entry gets another date.
                var index = Web.Configurations.Load(host);
                Assert.False(configurations.IsDifferent(index));
                index[1].Releases[1].ReleaseDate = new DateTime(2019, 6, 1, 0, 0, 0, DateTimeKind.Utc);
                Assert.True(configurations.IsDifferent(index));
            }
        }

        [Fact]
        public void ARealmsOwnPathsLeaveTheOthersTheirFallback()
        {
            // The path without a realm is the fallback; RU also has a path of its own.
            var paths = ModStation.Configuration.Factory.Paths.Generate(new[] { new Raw.Path { Value = "any.zip" }, new Raw.Path { Realm = "RU", Value = "ru.zip" } });

            // RU gets only ru.zip, not both. EU has no path of its own, so it falls back to
            // any.zip.
            Assert.Equal(new[] { "ru.zip" }, paths["RU"]);
            Assert.Equal(new[] { "any.zip" }, paths["EU"]);
        }

        [Fact]
        public void RawItemsCloneWhole()
        {
            var item = new Raw.Item { Name = "UI.Clock", Enabled = "False", Patches = new System.Collections.Generic.List<Raw.Patch> { new Raw.Patch { Value = "Patches/UI.Clock.xml" } } };
            // The clone must equal the original, and its Patches must keep their Raw.Patch type.
            var clone = (Raw.Item)item.Clone();
            Assert.Equal(item, clone);
            Assert.Equal("False", clone.Enabled);
            Assert.IsType<Raw.Patch>(clone.Patches[0]);

            // An entry read without Localization elements.
            var localizations = new Raw.Localizations { new Raw.Localizations.Item { Name = "UI.Clock" } };
            // An entry with no Localization elements still clones to an equal collection.
            Assert.Equal(localizations, localizations.Clone());
        }

        [Fact]
        public void AnItemWithoutLocalizationDoesNotTakeItsRealmDown()
        {
            Download();
            File.WriteAllText(Storage.Raw.Storage.Cache.File.AbsolutePath("0.7.2.1/.Localizations"), "<Configuration Version=\"0.7.2.1\"><Items /></Configuration>");

            var eu = Storage.Configurations.Deserialize().Actual("EU");

            // The EU release still loads, and the item's Localization is null.
            Assert.Null(eu.Find("Crosshair.Dot").Localization);
        }
    }
}

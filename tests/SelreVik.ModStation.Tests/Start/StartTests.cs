/*
 * Checks how the command line is parsed into a cache address and a preferred version, and how
 * Host.Initialize stores them. Dispose clears the static Host fields after each test, since xUnit
 * creates and disposes a fresh instance per test.
 */
using System;
using Xunit;
using App = global::SelreVik.ModStation.App;
using Factory = global::SelreVik.ModStation.Factory;
using Host = global::SelreVik.ModStation.Web.Host;

namespace SelreVik.ModStation.Tests.Start
{
    /// <summary>
    /// The main program's start reads its command line (App.AppStartup: Factory.Parse, then
    /// Web.Host.Initialize with the root index address).
    /// </summary>
    public class StartTests : IDisposable
    {
        public void Dispose()
        {
            Host.Cache.Url = Host.Root.Url = Host.Root.PreferredVersion = string.Empty;
        }

        [Fact]
        public void AVersionOnTheCommandLineIsLookedUpInTheRootIndex()
        {
            // The /VERSION: prefix is stripped, leaving 0.9; no cache argument is given, so
            // Cache.Url ends empty.
            Factory.Parse(new[] { "/VERSION:0.9" }, out var cacheUrl, out var preferredVersion);
            Host.Initialize(cacheUrl, App.ConfigurationUrl, preferredVersion);

            Assert.Equal("../configuration/Dravaza.ModStation.xml", Host.Root.Url);
            Assert.Equal("0.9", Host.Root.PreferredVersion);
            Assert.Equal(string.Empty, Host.Cache.Url);
        }

        [Fact]
        public void TheVersionPrefixIsOfAnyCaseAndALaterCacheAddressReplacesAnEarlierOne()
        {
            Factory.Parse(new[] { "first/cache", "/version:1.2", "second/cache" }, out var cacheUrl, out var preferredVersion);

            // first/cache is dropped because the later second/cache overwrites it.
            Assert.Equal("second/cache", cacheUrl);
            Assert.Equal("1.2", preferredVersion);
        }
    }
}

/*
 * Posts a ModsWasInstalled report built from a client and two mod names, then takes the next
 * request received by ReportsStandIn and checks its pairs element field by field.
 */
using SelreVik.ModStation.Tests.CAT;
using Xunit;

namespace SelreVik.ModStation.Tests.Hole
{
    /// <summary>
    /// The collection attribute shares one ReportsStandIn, which xUnit passes into the constructor.
    /// </summary>
    [Collection(ReportsStandIn.Name)]
    public class HoleTests
    {
        private readonly ReportsStandIn StandIn;

        public HoleTests(ReportsStandIn standIn) => StandIn = standIn;

        /// <summary>
        /// What the ModsWasInstalled handler's Sender posts; the stand-in checks the checksum.
        /// </summary>
        [Fact]
        public void ModsWasInstalledPostsThePairs()
        {
            var client = new global::Dravaza.Model.Client { Abbreviation = "WOWS", Platform = "x64", Realm = "EU" };
            var data = global::Dravaza.Hole.Factory.Action.ModsWasInstalled.Generate(client, new[] { "Sights", "Crosshair" });

            using (var action = global::Dravaza.Hole.Web.Factory.ModsWasInstalled.Generate(data))
                action.Post();

            var pairs = StandIn.Next().Element("pairs");
            Assert.Equal("mods.install", pairs.Element("action").Value);
            // The names arrive sorted and joined with "!", so Sights and Crosshair become
            // Crosshair!Sights.
            Assert.Equal("Crosshair!Sights", pairs.Element("mods").Value);
            Assert.Equal("WOWS", pairs.Element("client").Value);
            Assert.Equal("EU", pairs.Element("realm").Value);
            Assert.Equal("x64", pairs.Element("platform").Value);
            // appId is the application's id in upper case.
            Assert.Equal(global::Dravaza.ModStation.Data.Id.ToString().ToUpper(), pairs.Element("appId").Value);
        }
    }
}

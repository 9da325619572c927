/*
 * Tests log and error reports against the ReportsStandIn collection fixture, whose Next returns
 * the record of each request it received, in order. Each test creates a data folder and
 * initialises the application on it. MadeUpClient builds clients whose paths and extensions follow
 * from the realm. The log test packs a buffered log and registers the event with the pack's hash.
 * It checks the recorded fields, then uploads the pack under the returned session id and compares
 * the bytes. The error test checks how a null client is sent.
 */
using System;
using System.IO;
using System.Linq;
using Dravaza;
using Dravaza.Application;
using Xunit;
using Client = Dravaza.Model.Client;

namespace SelreVik.ModStation.Tests.CAT
{
    /// <summary>
    /// xUnit creates one ReportsStandIn for this collection before its first test and disposes it
    /// after its last.
    /// </summary>
    [Collection(ReportsStandIn.Name)]
    public class CATTests : IDisposable
    {
        private const string Data = "cat.test";
        /// <summary>
        /// Injected by xUnit from the collection fixture.
        /// </summary>
        private readonly ReportsStandIn StandIn;

        public CATTests(ReportsStandIn standIn)
        {
            StandIn = standIn;
            Directory.CreateDirectory(Data);
            Helpers.Initialize(typeof(CATTests), Data);
        }

        public void Dispose()
        {
            global::Dravaza.Logging.Stream.Path = null;
            Directory.Delete(Data, true);
        }

        /// <summary>
        /// Only the realm varies: for RU the path is Games/SelreVik_RU, and its res_mods later
        /// comes out as Games/SelreVik_RU/bin/1/res_mods.
        /// </summary>
        private static Client MadeUpClient(string realm, bool isActive) => new Client
        {
            Platform = "x64", Version = "0.9.1.0", Realm = realm, Path = "Games/SelreVik_" + realm,
            Extensions = global::Dravaza.Factory.Extensions.Generate("Games/SelreVik_" + realm + "/bin/1"), IsActive = isActive
        };

        /// <summary>
        /// What Sender does for SendLog: pack the log, register the event, upload the pack.
        /// </summary>
        [Fact]
        public void LogReportIsRegisteredAndItsPackUploaded()
        {
            // The cause is SendLog, with an inactive EU client and an active RU client, in that
            // order.
            var model = global::Dravaza.CAT.Factory.Log.ModStation.SelreVik.Generate("SendLog", 0, new[] { MadeUpClient("EU", false), MadeUpClient("RU", true) });

            // The Sender packs while its worker holds the log open.
            global::Dravaza.Logging.Metrics metrics;
            string path;
            // Pack returns the pack's metrics and writes the pack's location to path.
            using (new Logger.Buffered())
            {
                Logger.Log("A line of the log");
                metrics = Logger.Pack(out path);
            }
            // Single fails unless the zip has exactly one entry, and that entry must hold the
            // logged line.
            using (var pack = System.IO.Compression.ZipFile.OpenRead(path))
            using (var log = new StreamReader(pack.Entries.Single().Open()))
                Assert.Contains("A line of the log", log.ReadToEnd());
            // The event hash is the pack's HashCode, set before the model is turned into the
            // posted string.
            model.event_hash = metrics.HashCode.ToString();
            global::Dravaza.CAT.Web.Host.Registration.Response response;
            using (var host = global::Dravaza.CAT.Web.Factory.Registration.Generate())
                response = host.Post(global::Dravaza.CAT.Factory.String.Generate(model));

            // Records come back in arrival order, so the registration is read before the upload.
            var registration = StandIn.Next();
            Assert.Equal("registration", registration.Element("kind").Value);
            // The server's session id must equal the one in the response, since the upload below
            // reuses it.
            Assert.Equal(registration.Element("session_id").Value, response.SessionId);
            var sent = registration.Element("event");
            Assert.Equal("st1_modstation", sent.Element("app_id").Value);
            Assert.Equal("Log", sent.Element("event_type").Value);
            Assert.Equal("SendLog", sent.Element("event_subtype").Value);
            // instance_id is the upper-cased application Id, the same form the Information page
            // shows.
            Assert.Equal(Current.Id.ToString().ToUpper(), sent.Element("instance_id").Value);
            Assert.Equal(metrics.HashCode.ToString(), sent.Element("event_hash").Value);
            Assert.Equal(ErrorMonitor.HardwareId, sent.Element("hw_id").Value);
            var meta = sent.Element("meta");
            Assert.Equal("SendLog", meta.Element("cause").Value);
            var clients = meta.Element("clients").Elements().ToList();
            Assert.Equal(new[] { "EU", "RU" }, clients.Select(c => c.Element("realm").Value));
            // Only RU has active set to yes, so only its res_mods path is listed.
            Assert.Equal(new[] { "Games/SelreVik_RU/bin/1/res_mods" }, clients.Where(c => c.Element("active")?.Value == "yes").Select(c => c.Element("res_mods").Value));
            // A log report carries no mods element.
            Assert.Null(meta.Element("mods"));

            // The upload is tied to the registration by its session id and the model's hw_id.
            using (var host = global::Dravaza.CAT.Web.Factory.Upload.Generate(response.SessionId, model.hw_id))
                Assert.True(host.Post(path).IsSuccessStatusCode);

            var upload = StandIn.Next();
            Assert.Equal("upload", upload.Element("kind").Value);
            // The server records where it saved the upload; that file's bytes must equal the
            // pack's.
            Assert.Equal(File.ReadAllBytes(path), File.ReadAllBytes(upload.Element("file").Value));
        }

        /// <summary>
        /// An error report for a client that is null (the corruption report of a page with no
        /// client): the code sends an entry with the type only.
        /// </summary>
        [Fact]
        public void ErrorReportOfNoClientSendsTheTypeOnly()
        {
            // The mods are b and a, with b as the corrupted one, and the only client is null.
            var model = global::Dravaza.CAT.Factory.Error.ModStation.SelreVik.Generate("Mods.Install", 0, new Client[] { null }, new[] { "b", "a" }, "b");

            using (var host = global::Dravaza.CAT.Web.Factory.Registration.Generate())
                host.Post(global::Dravaza.CAT.Factory.String.Generate(model));

            var sent = StandIn.Next().Element("event");
            Assert.Equal("Error", sent.Element("event_type").Value);
            Assert.Equal("Mods.Install", sent.Element("event_subtype").Value);
            // The mods keep the order they were given in: b, then a.
            Assert.Equal(new[] { "b", "a" }, sent.Element("meta").Element("mods").Elements().Select(m => m.Value));
            Assert.Equal("b", sent.Element("meta").Element("corrupted").Value);
            var client = sent.Element("meta").Element("clients").Elements().Single();
            Assert.Equal("WOWS", client.Element("type").Value);
            // A JSON null, read through the JSON-to-XML reader, becomes an element with
            // type="null".
            Assert.Equal("null", client.Element("realm").Attribute("type").Value);
            // The null client carries no active element.
            Assert.Null(client.Element("active"));
        }
    }
}

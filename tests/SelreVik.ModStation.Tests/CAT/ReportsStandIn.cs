using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace SelreVik.ModStation.Tests.CAT
{
    /// <summary>
    /// Starts the report and statistics stand-in (stubs/reports/server.py) on 127.0.0.1 and points
    /// the code at it through http_proxy. Next gives the stand-in's record of the next request.
    /// </summary>
    public sealed class ReportsStandIn : IDisposable
    {
        public const string Name = "Reports stand-in";
        public const string Folder = "reports.received";
        private readonly Process process;
        private readonly string proxy = Environment.GetEnvironmentVariable("http_proxy");

        public ReportsStandIn()
        {
            process = Process.Start(new ProcessStartInfo("python3", $"\"{Helpers.Find("stubs/reports")}/server.py\" 0 {Folder}") { UseShellExecute = false, RedirectStandardOutput = true });
            var port = process.StandardOutput.ReadLine().Split(':').Last();
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:" + port);
            // Mono reads http_proxy once: read it again, in case a request went out before.
            WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
        }

        public XElement Next()
        {
            var line = Encoding.UTF8.GetBytes(process.StandardOutput.ReadLine());
            using (var reader = JsonReaderWriterFactory.CreateJsonReader(line, XmlDictionaryReaderQuotas.Max))
                return XElement.Load(reader);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            WebRequest.DefaultWebProxy = WebRequest.GetSystemWebProxy();
            process.Kill();
            process.Dispose();
            if (Directory.Exists(Folder))
                Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition(ReportsStandIn.Name)]
    public class ReportsStandInCollection : ICollectionFixture<ReportsStandIn> { }
}

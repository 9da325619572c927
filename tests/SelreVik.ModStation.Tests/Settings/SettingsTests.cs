/*
 * Exercises the route tracer and the WGET loader against the HTTP fixture shared by the
 * collection. The TraceRoute helper builds a Tracer without its constructor, sets its private
 * Route field and invokes its private Trace method. It then clears the static Host addresses that
 * each test sets through Host.Initialize. Each test checks the returned state and the route's
 * fields, then takes the fixture's records one by one with StandIn.Next.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using Host = SelreVik.ModStation.Web.Host;
using Route = SelreVik.ModStation.Background.TraceRoute.Model;
using States = SelreVik.ModStation.Background.TraceRoute.Model.States;
using Tracer = SelreVik.ModStation.Background.TraceRoute.Tracer;

namespace SelreVik.ModStation.Tests.Settings
{
    /// <summary>
    /// The work behind the TraceRoute page's button (Settings.Commands.Trace, then
    /// Background.TraceRoute.Storage.Trace): the tracer's steps, run without its worker and its
    /// state queue, which need WPF.
    /// </summary>
    public static class TraceRoute
    {
        public static States Trace(Route route)
        {
            // GetUninitializedObject skips the constructor, so only fields set here have values;
            // Route must be set before Trace runs.
            var tracer = (Tracer)FormatterServices.GetUninitializedObject(typeof(Tracer));
            typeof(Tracer).GetField("Route", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(tracer, route);
            var trace = typeof(Tracer).GetMethod("Trace", BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
            try
            {
                // An exception thrown inside Trace reaches the caller wrapped in
                // TargetInvocationException.
                return (States)trace.Invoke(tracer, null);
            }
            finally
            {
                // Host addresses are static, so clearing them keeps one test's addresses out of
                // the next.
                Host.Cache.Url = Host.Root.Url = string.Empty;
            }
        }
    }

    /// <summary>
    /// The CDN information and the configuration server's files come from the reports stand-in.
    /// </summary>
    [Collection(CAT.ReportsStandIn.Name)]
    public class SettingsTests
    {
        private readonly CAT.ReportsStandIn StandIn;

        /// <summary>
        /// Only the port of http_proxy is used, with localhost as host; the variable must hold an
        /// absolute URI or the Uri constructor throws.
        /// </summary>
        private static string StandInUrl => "http://localhost:" + new Uri(Environment.GetEnvironmentVariable("http_proxy")).Port;

        /// <summary>
        /// xUnit hands the collection's single fixture instance to every test class in that
        /// collection.
        /// </summary>
        public SettingsTests(CAT.ReportsStandIn standIn)
        {
            StandIn = standIn;
        }

        [Fact]
        public void TraceGathersTheCdnInformationAndEndsAtTheHostOfTheCache()
        {
            Host.Initialize(StandInUrl + "/cache", null, null);
            var route = new Route();

            Assert.Equal(States.Traced, TraceRoute.Trace(route));
            Assert.Null(route.Error);
            Assert.Equal(StandInUrl + "/cache", route.Url);
            Assert.Contains("host: iam.gcdn.co", route.Information);
            Assert.Equal("information", StandIn.Next().Element("kind").Value);
            // Each Next call takes the following record, so these two assertions depend on their
            // order.
            Assert.Contains("/cache/.Configurations", StandIn.Next().Element("reason").Value);
            // The route ends at the host of the cache address, and its last hop is one of the
            // mirror's addresses.
            Assert.Equal("localhost", route.Host.HostName);
            Assert.Contains(route.Route.Last(), route.Mirror.AddressList);
        }

        [Fact]
        public void FilesKeepTheHeadersReadBeforeAFailure()
        {
            // The middle address fails, so loading stops there: the third is never kept and only
            // the first address's headers remain.
            var files = Web.WGET.Load(new[] { Web.CDN.Information.Url, StandInUrl + "/missing", Web.CDN.Information.Url + "?again" });

            Assert.Equal(new[] { Web.CDN.Information.Url }, files.Keys);
            Assert.Contains("Content-Type: text/plain", files.ToStrings(Web.CDN.Information.Url));
            Assert.Equal("information", StandIn.Next().Element("kind").Value);
            Assert.Equal("refused", StandIn.Next().Element("kind").Value);
        }

        [Fact]
        public void AFailedConnectionIsAnInternetErrorAndOtherFailuresATraceError()
        {
            // The connection to this loopback address is expected to fail, which yields
            // CannotDownloadFile and InternetError.
            Host.Initialize(null, "http://127.0.0.1:9/Dravaza.ModStation.xml", null);
            var route = new Route();
            Assert.Equal(States.InternetError, TraceRoute.Trace(route));
            Assert.IsType<global::Dravaza.CannotDownloadFile>(route.Error);

            // Here the fixture records the request as refused and the trace ends in TraceError
            // rather than InternetError.
            Host.Initialize(null, "http://cdn.example/Dravaza.ModStation.xml", null);
            Assert.Equal(States.TraceError, TraceRoute.Trace(route));
            Assert.Equal("refused", StandIn.Next().Element("kind").Value);
        }
    }
}

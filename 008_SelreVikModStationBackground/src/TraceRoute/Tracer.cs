/*
 * Diagnoses the network route to the download host in the background. Run stores the route model
 * that every step writes into, then starts the base worker. OnWork sets Tracing and calls Trace.
 * Trace loads the host URL (fetching it only when the cache is empty), the CDN information and the
 * file list. It then resolves the host and its mirror and traces the hops to the host. Trace
 * returns the final state in e.Result, which OnCompleted copies into the model, and a cancelled
 * run ends as Done.
 */
namespace SelreVik.ModStation.Background.TraceRoute
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Net;
    using System.Net.NetworkInformation;
    using System.Text;

    using Dravaza;
    using Exception = System.Exception;
    using ModStation = global::SelreVik.ModStation;
    using Dravaza.Application.Background;
    using static Dravaza.Logger;

    using ModStation.Web;

    /// <summary>
    /// Tracer.
    /// </summary>
    public class Tracer : Worker
    {
        /// <summary>
        /// The ping data.
        /// </summary>
        private const string PingData = "aaaaaaaaaaaaaaaaaaaaaaaaaaaaaaaa";

        /// <summary>
        /// The trace ends after this many hops, as the system's tracert does.
        /// </summary>
        private const int MaximumHops = 30;

        /// <summary>
        /// Gets the route.
        /// </summary>
        /// <value>The route.</value>
        protected Model Route;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SelreVik.ModStation.Background.TraceRoute.Tracer"/> class.
        /// </summary>
        public Tracer() : base("TraceRoute")
        {
        }

        /// <summary>
        /// Run the specified route.
        /// </summary>
        /// <param name="route">Route.</param>
        public void Run(Model route)
        {
            // The route model is stored before the worker starts, because OnWork, Trace and
            // OnCompleted write into it.
            this.Route = route;
            this.Run();

            return;
        }

        /// <summary>
        /// Raises the work event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnWork(object sender, DoWorkEventArgs e)
        {
            this.Route.State = Model.States.Tracing;

            using (new Buffered())
            {
                // Trace catches its own exceptions and returns the state to report, which travels
                // as e.Result.
                e.Result = this.Trace();
                e.Cancel = this.IsCancelled;
            }

            return;
        }

        /// <summary>
        /// Raises the completed event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">E.</param>
        protected override void OnCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Result is read only when the run was not cancelled, since
                // RunWorkerCompletedEventArgs.Result throws for a cancelled run. The catch turns
                // any other failure into TraceError.
                if (e.Cancelled)
                {
                    this.Route.State = Model.States.Done;
                }
                else
                {
                    this.Route.State = (Model.States)e.Result;
                }
            }
            catch (Exception exception)
            {
                Log(exception);
                this.Route.State = Model.States.TraceError;
            }

            return;
        }

        /// <summary>
        /// Log and resolve the specified hostNameOrAddress and ttl.
        /// </summary>
        /// <param name="hostNameOrAddress">Host name or address.</param>
        /// <param name="ttl">Ttl.</param>
        private List<IPAddress> Resolve(string hostNameOrAddress, int ttl)
        {
            // The TTL caps how many routers the packet may cross. A router where it runs out
            // answers TtlExpired with its own address; the second argument sets don't-fragment.
            var pingOptions = new PingOptions(ttl, true);
            var buffer = Encoding.ASCII.GetBytes(PingData);

            PingReply reply = null;
            using (var ping = new Ping())
            {
                // Waits up to 10000 ms, 10 seconds, for each hop's reply.
                reply = ping.Send(hostNameOrAddress, 10000, buffer, pingOptions);
            }

            var result = new List<IPAddress>();

            // Success means the target itself answered, which ends the recursion.
            if (reply.Status == IPStatus.Success)
            {
                result.Add(reply.Address);
            }
            else if (reply.Status == IPStatus.TtlExpired || reply.Status == IPStatus.TimedOut)
            {
                // A timed-out hop adds no address, but the trace still moves on to the next TTL.
                if (reply.Status == IPStatus.TtlExpired)
                {
                    result.Add(reply.Address);
                }
                // Recurses one TTL deeper per hop. For example, with the target at hop 3: TTL 1
                // adds router 1, TTL 2 adds router 2, and TTL 3 succeeds with the target. If the
                // target never answers, the trace stops after TTL 30 without an error.
                if (ttl < MaximumHops)
                {
                    var r = this.Resolve(hostNameOrAddress, ttl + 1);
                    result.AddRange(r);
                }
            }
            else
            {
                // Any other reply status aborts the whole trace, and Trace reports it as
                // TraceError unless it counts as a connection failure.
                throw new Exception(string.Format("Reply status: {0}", reply.Status));
            }

            return result;
        }

        /// <summary>
        /// Log and trace the specified host.
        /// </summary>
        /// <param name="host">Host.</param>
        private IPAddress[] Trace(IPHostEntry host)
        {
            // Starts at TTL 1 with the host name of the resolved entry, so every hop from the
            // first router is listed.
            return this.Resolve(host.HostName, 1).ToArray();
        }

        /// <summary>
        /// Log and trace this instance.
        /// </summary>
        /// <returns>The trace.</returns>
        private Model.States Trace()
        {
            Model.States result = Model.States.Traced;
            try
            {
                // Clears an earlier error, so a successful run does not keep it.
                this.Route.Error = null;
                this.Route.Url = this.Load();
                this.Route.Information = ModStation.Web.CDN.Information.Load();
                this.Route.Files = ModStation.Web.WGET.Load();
                this.Route.Files.Log();
                // The host needs the URL loaded above, and the mirror is resolved from that host.
                // The hop trace itself targets the host, not the mirror.
                this.Route.Host = ModStation.Web.Factory.Resolve(this.Route.Url);
                Log("[" + this.Name + "] Host: '" + this.Route.Host?.HostName + "'");
                this.Route.Mirror = ModStation.Web.Factory.Resolve(this.Route.Host);
                Log("[" + this.Name + "] Mirror: '" + this.Route.Mirror?.HostName + "' (" + ModStation.Web.Host.Address.ToString(this.Route.Mirror?.AddressList) + ")");
                this.Route.Route = this.Trace(this.Route.Host);
            }
            catch (Exception exception)
            {
                this.Route.Error = exception;
                Log(exception);

                // A connection failure at any step becomes InternetError; every other failure
                // becomes TraceError.
                if (Dravaza.Exception.Reason.Web.IsConnectionException(exception))
                {
                    result = Model.States.InternetError;
                }
                else
                {
                    result = Model.States.TraceError;
                }
            }

            return result;
        }

        /// <summary>
        /// Gets the url.
        /// </summary>
        /// <returns>The url.</returns>
        private string Load()
        {
            // The host is fetched from the web only when no URL is cached yet; otherwise the
            // cached URL is returned as is.
            if (string.IsNullOrEmpty(ModStation.Web.Host.Cache.Url))
            {
                using (var webClient = new WebClient())
                {
                    // Cancelling the worker cancels this fetch as well.
                    this.Register(() => webClient.CancelAsync());
                    ModStation.Web.Host.Load(webClient);
                }
            }

            return ModStation.Web.Host.Cache.Url;
        }
    }
}

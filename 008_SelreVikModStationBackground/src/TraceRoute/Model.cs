namespace SelreVik.ModStation.Background.TraceRoute
{
    using System;
    using System.Diagnostics;
    using System.Net;

    using Dravaza.Application.Model;

    using ModStation.Web;

    /// <summary>
    /// Model.
    /// </summary>
    public class Model
    {
        /// <summary>
        /// States.
        /// </summary>
        public enum States
        {
            /// <summary>
            /// Unknown.
            /// </summary>
            Unknown,

            /// <summary>
            /// Trace.
            /// </summary>
            Trace,

            /// <summary>
            /// Tracing.
            /// </summary>
            Tracing,

            /// <summary>
            /// Trace error.
            /// </summary>
            TraceError,

            /// <summary>
            /// Traced.
            /// </summary>
            Traced,

            /// <summary>
            /// Internet error.
            /// </summary>
            InternetError,

            /// <summary>
            /// Done.
            /// </summary>
            Done
        }

        /// <summary>
        /// The state lives in a named ValueQueue that also holds the StateChanged handlers.
        /// </summary>
        private ValueQueue<States> state = new ValueQueue<States>("TraceRoute", States.Unknown);

        /// <summary>
        /// Occurs when state changed.
        /// </summary>
        public event EventHandler<States> StateChanged
        {
            add
            {
                this.state.Changed += value;
            }
            remove
            {
                this.state.Changed -= value;
            }
        }

        /// <summary>
        /// Gets or sets the state.
        /// </summary>
        /// <value>The state.</value>
        public States State
        {
            get
            {
                return this.state.Value;
            }
            set
            {
                this.state.Value = value;
            }
        }

        /// <summary>
        /// Gets or sets the url.
        /// </summary>
        /// <value>The url.</value>
        public string Url
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the information.
        /// </summary>
        /// <value>The information</value>
        public string[] Information
        {
            get;
            set;
        }
        
        /// <summary>
        /// Gets or sets the files.
        /// </summary>
        /// <value>The files.</value>
        public ModStation.Web.Model.Files Files
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        public IPHostEntry Host
        {
            // Resolved from Url; the route is traced to this host, not to Mirror.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the mirror.
        /// </summary>
        /// <value>The mirror.</value>
        public IPHostEntry Mirror
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the route.
        /// </summary>
        /// <value>The route.</value>
        public IPAddress[] Route
        {
            // Hops in order from the first, ending with the host once it replies.
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the error.
        /// </summary>
        /// <value>The error.</value>
        public Exception Error
        {
            // Null after a successful trace; set when a trace attempt fails.
            get;
            set;
        }
    }
}

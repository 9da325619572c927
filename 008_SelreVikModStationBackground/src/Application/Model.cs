/*
 * Holds the application state shared by the background workers and the UI, backed by a value queue
 * named Application that starts at Unknown. It also keeps a flag the checker uses to remember that
 * an invitation was already given.
 */
namespace SelreVik.ModStation.Background.Application
{
    using System;
    using Dravaza.Application.Model;

    public class Model
    {
        public enum States
        {
            Unknown,
            Repair,
            Repairing,
            Repaired,
            Upgrade,
            Check,
            Checking,
            CheckingError,

            Invitation,

            Download,
            Downloading,
            Downloaded,
            DownloadError,
            InternetError,

            Unavailable,
            Done,

            // The names the UI (DarkFlat) switches on, joined by what it does on them.
            Welcome = Repair,
            /// <summary>
            /// Like Welcome, this alias has the same numeric value as Repair, and every alias here
            /// compares equal to the state it is set to.
            /// </summary>
            Empty = Repair,
            Initialization = Repaired,
            Installing = Check,
            Deploying = Download,
            Setup = Downloaded,
            Failed = DownloadError,
            Broken = CheckingError,
            NotDeployed = Invitation,
            UpToDate = InternetError
        }

        public States State
        {
            get { return state.Value; } 
            set { state.Value = value; }
        }

        /// <summary>
        /// Subscriptions pass straight through to the queue's Changed event.
        /// </summary>
        public event EventHandler<States> StateChanged
        {
            add { state.Changed += value; }
            remove { state.Changed -= value; }
        }

        public bool WasInvitaion { get; set; }

        private readonly ValueQueue<States> state = new ValueQueue<States>("Application", States.Unknown);
    }
}

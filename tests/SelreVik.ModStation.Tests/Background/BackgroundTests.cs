/*
 * Builds each worker with FormatterServices.GetUninitializedObject, sets its private members by
 * reflection and invokes its non-public steps through Call. Outcome gives a download worker a
 * Model holding the given error and user-cancel flag. It then passes State a
 * RunWorkerCompletedEventArgs carrying the success result and the cancelled flag. The constructor
 * points the configuration storage at a temporary folder and clears the host cache URL. Dispose
 * resets these and the availability, upgrade version and log path before deleting the folder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace SelreVik.ModStation.Tests.Background
{
    using Background = global::SelreVik.ModStation.Background;
    using Current = global::Dravaza.Application.Current;
    using Host = global::SelreVik.ModStation.Web.Host;
    using A = global::SelreVik.ModStation.Background.Application.Model.States;
    using C = global::SelreVik.ModStation.Background.Configurations.Model.States;
    using M = global::SelreVik.ModStation.Background.Modifications.Model.States;

    /// <summary>
    /// The workers' own decisions, reached below their WPF layer: a worker's constructor hooks the
    /// WPF application's Exit, so the worker is made without it and its step is called directly,
    /// as its OnWork / OnCompleted do. The states are checked under the names the UI acts on.
    /// </summary>
    public class BackgroundTests : IDisposable
    {
        private const string Root = "BackgroundTests.tmp";

        /// <summary>
        /// These are the non-public instance members that Call, Outcome and the checker setup
        /// reach.
        /// </summary>
        private const BindingFlags Inside = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// A WebException with ConnectFailure status, used as a lost connection.
        /// </summary>
        private static readonly System.Exception Offline = new WebException("offline", WebExceptionStatus.ConnectFailure);

        public BackgroundTests()
        {
            Directory.CreateDirectory(Root);
            global::SelreVik.ModStation.Configuration.Storage.Raw.Storage.Path = Root;
            Host.Cache.Url = string.Empty;
        }

        public void Dispose()
        {
            global::SelreVik.ModStation.Configuration.Storage.Raw.Storage.Path = string.Empty;
            Host.Cache.Url = string.Empty;
            Current.Available = true;
            Current.Upgrade.Version = null;
            global::Dravaza.Logging.Stream.Path = null;
            Directory.Delete(Root, true);
        }

        /// <summary>
        /// If no method has that name, GetMethod returns null and the call throws
        /// NullReferenceException.
        /// </summary>
        private static object Call(object worker, string method, params object[] arguments) =>
            worker.GetType().GetMethod(method, Inside).Invoke(worker, arguments);

        /// <summary>
        /// The state a download worker reports when its work ends so.
        /// </summary>
        private static object Outcome(Type type, bool cancelled, bool success, System.Exception error = null, bool byUser = false)
        {
            // The worker's fields start at their defaults; only Model is set below.
            var worker = FormatterServices.GetUninitializedObject(type);
            // Model is looked up on Background.Downloader, so the worker type has to derive from
            // it or SetValue throws.
            typeof(Background.Downloader).GetProperty("Model", Inside).SetValue(worker, new Background.Model { Error = error, IsCancelled = byUser });
            // The arguments are result, error and cancelled. Success goes in as the result, the
            // error slot stays null, and any error reaches State only through Model.
            return Call(worker, "State", new RunWorkerCompletedEventArgs(success, null, cancelled));
        }

        [Fact]
        public void CheckInvitesToTheUpgradeOnceThenDownloadsItAndStopsWhenUnavailable()
        {
            // This initializes the application on Root, so the checker has an executable version
            // to compare against.
            Helpers.Initialize(typeof(BackgroundTests), Root);

            var index = Path.Combine(Root, "ModStation.xml");
            File.WriteAllText(index, "<ModStation><Configurations>"
                + "<Configuration Version=\"2\"><Setup Version=\"999.0.0.0\" Url=\"setup/Setup.exe\" Size=\"1\"/><Cache Url=\"cache\"/></Configuration>"
                + "<Configuration Version=\"1\" Available=\"false\"><Setup Url=\"setup/Setup.exe\" Size=\"1\"/><Cache Url=\"cache\"/></Configuration>"
                + "</Configurations></ModStation>");
            // No configuration is chosen, and the first check reports NotDeployed, inviting the
            // upgrade to 999.0.0.0.
            Host.Initialize(null, index, null);

            var checker = FormatterServices.GetUninitializedObject(typeof(Background.Application.Checker));
            var status = new Background.Application.Model();
            // The same Status model is kept across all the checks below.
            typeof(Background.Application.Checker).GetField("Status", Inside).SetValue(checker, status);

            // The UI waits on the invitation; its Upgrade command checks again, which leads to the download.
            Assert.Equal(A.NotDeployed, Call(checker, "Check"));
            Assert.Equal(A.Deploying, Call(checker, "Check"));

            // The cache URL is cleared before each Host.Initialize, as the constructor does.
            Host.Cache.Url = string.Empty;
            // Choosing configuration 1, which is marked unavailable, makes the check report
            // Unavailable.
            Host.Initialize(null, index, "1");
            Assert.Equal(A.Unavailable, Call(checker, "Check"));

            // The index is truncated to an unclosed element and no longer parses, so the check
            // reports Broken.
            File.WriteAllText(index, "<ModStation>");
            Host.Cache.Url = string.Empty;
            Assert.Equal(A.Broken, Call(checker, "Check"));
        }

        [Fact]
        public void ConfigurationWorkersLeadTheUiToItsNextStep()
        {
            // A download is loaded next, an update is loaded again, a share ends the job.
            Assert.Equal(C.Loaded, Outcome(typeof(Background.Configurations.Downloader), false, true));
            Assert.Equal(C.Saved, Outcome(typeof(Background.Configurations.Updater), false, true));
            Assert.Equal(C.Shared, Outcome(typeof(Background.Configurations.Shared), false, true));

            // A cancelled or failed step is an error the UI reports; a lost connection is not.
            Assert.Equal(C.NotDownloaded, Outcome(typeof(Background.Configurations.Downloader), true, false));
            Assert.Equal(C.NotUpdated, Outcome(typeof(Background.Configurations.Updater), false, false));
            // With Offline's ConnectFailure as its error, a failed share gives InternetError.
            Assert.Equal(C.InternetError, Outcome(typeof(Background.Configurations.Shared), false, false, Offline));
        }

        [Fact]
        public void UpgradeDownloadRunsTheInstallerOnlyWhenDone()
        {
            // Only success gives Setup; a failure gives Failed, and a cancellation gives Done.
            Assert.Equal(A.Setup, Outcome(typeof(Background.Application.Downloader), false, true));
            Assert.Equal(A.Failed, Outcome(typeof(Background.Application.Downloader), false, false));
            Assert.Equal(A.Done, Outcome(typeof(Background.Application.Downloader), true, false));
        }

        [Fact]
        public void InstallOutcomeFollowsAccessThenCancelThenConnection()
        {
            var installer = typeof(Background.Modifications.Installer);
            // Precedence, case by case: AccessDenied gives AccessError even when the run was
            // cancelled. A user cancel gives Canceled over a connection error. A connection error
            // alone gives Aborted. Another error, such as IOException, gives CorruptionError.
            Assert.Equal(M.AccessError, Outcome(installer, true, false, new global::Dravaza.AccessDenied("mods")));
            Assert.Equal(M.Canceled, Outcome(installer, false, false, Offline, byUser: true));
            Assert.Equal(M.Aborted, Outcome(installer, false, false, Offline));
            Assert.Equal(M.CorruptionError, Outcome(installer, false, false, new IOException()));
            Assert.Equal(M.Installed, Outcome(installer, false, true));
        }
    }
}

using System;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

namespace SelreVik.ModStation.Tests
{
    using Steps = global::SelreVik.ModStation.Engine.Model.Transactions;

    /// <summary>
    /// What several test classes share: the stand-ins' folders, the application's start without
    /// its shell, and the catalogue download as the program does it.
    /// </summary>
    public static class Helpers
    {
        /// <summary>The folder, relative to the current one or to one of its parents.</summary>
        public static string Find(string path) => Directory.Exists(path) ? path : Find("../" + path);

        public static void Initialize(Type test, string data)
        {
            try
            {
                global::Dravaza.Application.Current.Initialize(Guid.NewGuid(), new global::Dravaza.Application.Model.AssemblyInfo(test.Assembly), data);
            }
            catch (Exception)
            {
                // The shell (main window, message box, handlers) needs WPF, which Mono has not; the
                // id, the running executable and the log path are set before it.
            }
        }

        public static void Execute(Steps steps)
        {
            foreach (var step in steps)
                step.Execute().Wait();
        }

        /// <summary>As 008 Configurations.Downloader: index, transactions, then the planned steps.</summary>
        public static Steps Download(WebClient host)
        {
            global::SelreVik.ModStation.Web.Configurations.Download(host);
            var values = global::SelreVik.ModStation.Web.Transactions.Download(host, global::SelreVik.ModStation.Configuration.Storage.Raw.Configurations.Deserialize());
            Assert.Equal(3, values.Count);
            // Listed newest first, Sort must still load 0.7.2.1 before 0.7.3.1 copies from it.
            values.Reverse();
            var steps = global::SelreVik.ModStation.Engine.Factory.Model.Download.Transactions.Generate(values, host, CancellationToken.None);
            Execute(steps);
            return steps;
        }
    }
}

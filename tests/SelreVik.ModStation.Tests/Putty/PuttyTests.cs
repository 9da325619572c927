/*
 * Runs the Putty console tool as a separate mono process and checks what it prints and what it
 * writes. Run finds the tool's assembly through a type it defines and starts it from "/". It
 * returns standard output with carriage returns stripped, followed by standard error. One test
 * runs the all option on a prepared folder and inspects the rewritten log and its backup; the
 * other passes two paths to reach the usage text.
 */
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Linq;
using Xunit;

namespace SelreVik.ModStation.Tests.Putty
{
    public class PuttyTests
    {
        // The console tool as its README line starts it: mono Putty.exe ARGS, from "/" since the tool's paths lose their leading slash.
        private static string Run(params string[] args)
        {
            // CodeBase is a file URI; LocalPath turns it into a filesystem path that mono can
            // open.
            var exe = new System.Uri(typeof(global::SelreVik.ModStation.Transactions.Putty.Arguments).Assembly.CodeBase).LocalPath;
            var info = new ProcessStartInfo("mono", "\"" + exe + "\" " + string.Join(" ", args)) { WorkingDirectory = "/", UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            using (var process = Process.Start(info))
            {
                // Only standard output loses its \r, so expected text uses bare \n; error text is
                // appended after all output.
                var output = process.StandardOutput.ReadToEnd().Replace("\r", "") + process.StandardError.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }

        [Fact]
        public void AllRenumbersSizesStampsAndReports()
        {
            // An absolute path is needed because the tool runs with "/" as its working directory.
            var folder = Path.GetFullPath("putty-job");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            try
            {
                var log = Path.Combine(folder, ".Transactions");
                var original = "<Configuration Version=\"1.0\"><Transactions><Load Id=\"7\">a.txt</Load><Copy>sub/b.txt</Copy><Remove>gone.txt</Remove><Load>a.txt</Load></Transactions></Configuration>";
                File.WriteAllText(log, original);
                File.WriteAllText(Path.Combine(folder, "a.txt"), "abc");
                File.WriteAllText(Path.Combine(folder, "sub", "b.txt"), "12345");
                File.WriteAllText(Path.Combine(folder, "extra.txt"), "x");

                var output = Run("-a", folder);

                // gone.txt is logged but absent on disk; extra.txt is on disk but not logged.
                Assert.Contains("[Disk] Not exist files: 1\ngone.txt\n[.Transactions] Not exist files: 1\nextra.txt\n", output);
                // The untouched log is kept as .Transactions.backup before the rewrite.
                Assert.Equal(original, File.ReadAllText(log + ".backup"));
                var entries = XDocument.Load(log).Root.Element("Transactions").Elements();
                // Ids are renumbered in log order from 1, replacing the existing 7.
                Assert.Equal(new[] { "1", "2", "3", "4" }, System.Linq.Enumerable.Select(entries, e => (string)e.Attribute("Id")));
                // Sizes are byte counts: "12345" gives 5 on the Copy and "abc" gives 3 on the
                // second Load of a.txt. The first Load and the Remove get none.
                Assert.Equal(new[] { null, "5", null, "3" }, System.Linq.Enumerable.Select(entries, e => (string)e.Attribute("Size")));
                foreach (var entry in entries)
                {
                    // ToDateTime throws on a missing or malformed Timestamp, which fails the test.
                    XmlConvert.ToDateTime((string)entry.Attribute("Timestamp"), XmlDateTimeSerializationMode.RoundtripKind);
                }

                // A later run does not take its own backup for an unlogged file.
                Assert.Contains("[.Transactions] Not exist files: 1\nextra.txt\n", Run("--all", folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void BadArgumentsPrintTheOptions()
        {
            var output = Run("one", "two");

            // Two positional arguments count as a duplicate PATH and lead to the usage text.
            Assert.Contains("Error: Duplicate PATH\nUsage:\nTransactions.Putty [-id] [-dt] [-s] [-a] PATH\n", output);
            Assert.Contains("\t-dt (--datetime) - Generate <Timestamp> tag\n", output);
        }
    }
}

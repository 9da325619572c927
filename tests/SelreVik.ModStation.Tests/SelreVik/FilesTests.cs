using System.Collections.Generic;
using System.IO;
using Xunit;

namespace SelreVik.ModStation.Tests.SelreVik
{
    using Factory = global::SelreVik.Factory.Model;
    using Model = global::SelreVik.Model;

    public class FilesTests
    {
        // The fingerprint job as 013 does it: the recursive list of a mods folder against the list stored at install.
        [Fact]
        public void ScannedFolderMatchesStoredList()
        {
            var folder = Path.GetFullPath("files-job");
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            try
            {
                File.WriteAllText(Path.Combine(folder, "a.txt"), "abc");
                File.WriteAllText(Path.Combine(folder, "sub", "b.xml"), "12345");

                var scanned = global::SelreVik.Storage.Model.Raw.Files.Deserialize(folder);
                var stored = new List<Model.Raw.File> { new Model.Raw.File { Name = "sub/b.xml", Size = 5 }, new Model.Raw.File { Name = "a.txt", Size = 3 } };
                var rules = Factory.HashCodeRules.Generate(null);

                Assert.True(Factory.Files.Generate(scanned).Match(Factory.Files.Generate(stored), rules));
                stored[1].Size = 4;
                Assert.False(Factory.Files.Generate(scanned).Match(Factory.Files.Generate(stored), rules));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        // Each rule: an omitted file (009 adds readme.txt as Omit) and a file counted by name may change size,
        // an action is parsed ignoring case and an unknown one counts by name, a file without a rule counts its size.
        [Theory]
        [InlineData("readme.txt", "Exclude", true)]
        [InlineData("x.txt", "countname", true)]
        [InlineData("x.txt", "nonsense", true)]
        [InlineData("y.txt", "CountName", false)]
        public void RulesDecideWhatCounts(string changed, string action, bool match)
        {
            var rules = Factory.HashCodeRules.Generate(new List<Model.Raw.FileAction> { new Model.Raw.FileAction { Name = "x.txt", Action = action } });
            rules.Add("readme.txt", Model.HashCodeRules.Action.Omit);
            var before = new Model.Files { { "x.txt", 1 }, { "y.txt", 2 }, { "readme.txt", 3 } };
            var after = (Model.Files)before.Clone();
            after[changed] += 10;

            Assert.Equal(match, before.Match(after, rules));
        }
    }
}

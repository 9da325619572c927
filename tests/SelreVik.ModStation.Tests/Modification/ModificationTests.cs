/*
 * Tests the stored installed state of a client's mods and the install decision made from it.
 * Installed records A with package 1 and B with package 2 against the recorded gui/a.xml of size
 * 10, and each test passes in the files found on disk; Install.Factory.State compares a selection
 * with that record and returns a state with counts of additions, removals, disables, updates and
 * restores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace SelreVik.ModStation.Tests.Modification
{
    using Factory = global::SelreVik.ModStation.Modification.Factory.Model.Modifications;
    using Install = global::SelreVik.ModStation.Modification.Install;
    using Modifications = global::SelreVik.ModStation.Modification.Model.Modifications;
    using RawFile = global::SelreVik.Model.Raw.File;
    using RawModification = global::SelreVik.Model.Raw.Modification;
    using States = global::SelreVik.ModStation.Modification.Install.Model.States;

    /// <summary>
    /// A client's installed state (013 Storage) in a mods folder relative to the current one, and
    /// the install decision (013 Install.Factory.State) with the catalogue's hash-code rules.
    /// </summary>
    public class ModificationTests : IDisposable
    {
        private const string Mods = "ModificationTests.tmp/mods";

        private static readonly global::SelreVik.Model.HashCodeRules Rules = ModStation.Configuration.Factory.HashCodeRules.Generate(null);

        private static readonly HashSet<string> Names = new HashSet<string> { "A", "B", "C" };

        private static readonly List<RawFile> Files = new List<RawFile> { new RawFile { Name = "gui/a.xml", Size = 10 } };

        public void Dispose()
        {
            if (Directory.Exists("ModificationTests.tmp"))
                Directory.Delete("ModificationTests.tmp", true);
        }

        /// <summary>
        /// Enabled and the package are kept as text: "False" marks a disabled modification, and a
        /// package lists transaction numbers separated by semicolons, such as "6;7".
        /// </summary>
        private static RawModification Raw(string name, string enabled, string package) =>
            new RawModification { Name = name, Enabled = enabled, PackageTransactions = package };

        /// <summary>
        /// Installed: A and B, with the files recorded at install and the state file found beside
        /// them on disk.
        /// </summary>
        private static Modifications Installed(List<RawFile> actual) =>
            Factory.Generate(DateTime.UtcNow, new List<RawModification> { Raw("A", null, "1"), Raw("B", null, "2") }, Files, actual);

        [Fact]
        public void InstalledStateIsStoredAndReadBack()
        {
            Directory.CreateDirectory(Mods + "/gui");
            File.WriteAllText(Mods + "/gui/clock.xml", "<clock />");
            // The files are read from the mods folder holding gui/clock.xml; UI.Clock's patch
            // transaction is set afterwards so the round trip also covers patches.
            var model = Factory.Generate(DateTime.UtcNow, new List<RawModification> { Raw("UI.Clock", null, "6;7"), Raw("Crosshair.Dot", "False", "4") }, global::SelreVik.Storage.Model.Raw.Files.Deserialize(Mods));
            model.First(modification => modification.Name == "UI.Clock").Patch.Transaction = 8;

            ModStation.Modification.Storage.Modifications.Serialize(Mods, model);
            var read = ModStation.Modification.Storage.Modifications.Deserialize(Mods);

            // Match compares the modifications; package transactions and expected files are
            // checked apart from it.
            Assert.True(read.Match(model));
            Assert.Equal(new[] { 6, 7 }, read.First(modification => modification.Name == "UI.Clock").Package.Select(file => file.Transaction));
            Assert.Equal(model.Files.Expected, read.Files.Expected);
            // Two actual files: clock.xml and the state file Serialize wrote into the same folder.
            Assert.Equal(2, read.Files.Actual.Count);
        }

        [Fact]
        public void StateDecidesNothingUpdateInstallOrRemove()
        {
            var stateFile = new RawFile { Name = ModStation.Modification.Storage.Modifications.FileName, Size = 300 };
            var installed = Installed(Files.Append(stateFile).ToList());
            // A clone compared with its own record, with the disk holding the recorded file plus
            // the state file, leaves nothing to do.
            Assert.Equal(States.UpToDate, Install.Factory.State((Modifications)installed.Clone(), installed, Rules, Names).State);

            var selected = Factory.Generate(new List<RawModification> { Raw("A", "False", "1"), Raw("C", null, "3") });
            // Selecting A disabled and a new C against installed A and B: C is added, B removed, A
            // disabled, and no package updated.
            var update = Install.Factory.State(selected, installed, Rules, Names);
            Assert.Equal(new object[] { States.Update, 1L, 1L, 1L, 0L }, new object[] { update.State, update.Add, update.Remove, update.Disable, update.Update });

            // Against an empty record both selected entries count as additions, the disabled A
            // included.
            var install = Install.Factory.State(selected, Factory.Generate(), Rules, Names);
            Assert.Equal(new object[] { States.Install, 2L }, new object[] { install.State, install.Add });

            // An empty selection removes both installed entries.
            var remove = Install.Factory.State(Factory.Generate(), installed, Rules, Names);
            Assert.Equal(new object[] { States.Remove, 2L }, new object[] { remove.State, remove.Remove });

            // A package of 1;3;3 hashes as one of 1 under XOR, yet it is a change.
            var colliding = Factory.Generate(new List<RawModification> { Raw("A", null, "1;3;3"), Raw("B", null, "2") });
            // Update here shows the decision notices a changed package even when the combined hash
            // is equal.
            Assert.Equal(States.Update, Install.Factory.State(colliding, installed, Rules, Names).State);
        }

        [Fact]
        public void ChangedFilesOnDiskAreRestored()
        {
            // On disk gui/a.xml is 11 bytes instead of the recorded 10, and the state file is
            // missing from the actual list.
            var installed = Installed(new List<RawFile> { new RawFile { Name = "gui/a.xml", Size = 11 } });

            var model = Install.Factory.State((Modifications)installed.Clone(), installed, Rules, Names);

            // The selection equals the record, so only the disk differs; the state is still
            // Update, with a Restore count of 2.
            Assert.Equal(new object[] { States.Update, 2L }, new object[] { model.State, model.Restore });
        }
    }
}

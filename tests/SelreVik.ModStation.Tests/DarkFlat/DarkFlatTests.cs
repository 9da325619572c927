/*
 * Tests what the Modifications page computes outside a UI: Page.Factory.State turns the engine's
 * modifications into a background state and install metrics, Status.ViewModel formats those
 * metrics, and Installed.Factory.Build fills an installed view from a configuration tree and a
 * client's modifications. All three share rules generated from null, the names A, B and C, and one
 * recorded file gui/a.xml of size 10.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace SelreVik.ModStation.Tests.DarkFlat
{
    using Configuration = global::SelreVik.ModStation.Configuration.Model.Configuration;
    using FormKind = global::SelreVik.ModStation.Configuration.Model.Raw.Item.FormKind;
    using Install = global::SelreVik.ModStation.Modification.Install;
    using Installed = global::SelreVik.ModStation.DarkFlat.Modifications.Installed;
    using Item = global::SelreVik.ModStation.Configuration.Model.Item;
    using Items = global::SelreVik.ModStation.Configuration.Model.Items;
    using Modifications = global::SelreVik.ModStation.Modification.Factory.Model.Modifications;
    using Page = global::SelreVik.ModStation.DarkFlat.Modifications;
    using RawFile = global::SelreVik.Model.Raw.File;
    using RawModification = global::SelreVik.Model.Raw.Modification;
    using States = global::SelreVik.ModStation.Background.Modifications.Model.States;

    /// <summary>
    /// What the Modifications page (010) computes without WPF: its state from the selection (with
    /// 013's install decision), the metrics line of its status, and the installed view of a client.
    /// </summary>
    public class DarkFlatTests
    {
        private static readonly global::SelreVik.Model.HashCodeRules Rules = ModStation.Configuration.Factory.HashCodeRules.Generate(null);

        private static readonly HashSet<string> Names = new HashSet<string> { "A", "B", "C" };

        private static readonly List<RawFile> Files = new List<RawFile> { new RawFile { Name = "gui/a.xml", Size = 10 } };

        /// <summary>
        /// Each name gets its 1-based position as package text, so Raw("A", "B") gives A the
        /// package 1 and B the package 2.
        /// </summary>
        private static List<RawModification> Raw(params string[] names) =>
            names.Select((name, index) => new RawModification { Name = name, PackageTransactions = (index + 1).ToString() }).ToList();

        /// <summary>
        /// Nesting calls builds a tree of checkbox items, each holding its children in Items.
        /// </summary>
        private static Item Node(string name, params Item[] items)
        {
            var item = new Item(FormKind.CheckBox, name, true) { Items = new Items() };
            item.Items.AddRange(items);
            return item;
        }

        [Fact]
        public void ReadOnlyModificationsGiveTheStateThatUnlocksThePage()
        {
            var state = Page.Factory.State(new global::SelreVik.ModStation.Engine.Model.Modifications { IsReadOnly = true }, Names, Rules, out var metrics);

            Assert.Equal(States.Unmodified, state);
            Assert.Equal(Install.Model.States.Actual, metrics.State);
        }

        [Fact]
        public void StatusShowsTheMetricsOfTheSelectionInTheirOrder()
        {
            // The actual files include the state file itself; ModificationTests shows that with it
            // the installed record counts as up to date.
            var stateFile = new RawFile { Name = ModStation.Modification.Storage.Modifications.FileName, Size = 300 };
            var installed = Modifications.Generate(DateTime.UtcNow, Raw("A", "B"), Files, Files.Append(stateFile).ToList());
            var status = new Page.Status.Model();
            var viewModel = new Page.Status.ViewModel(status, new global::SelreVik.ModStation.Background.Model());
            // Lookup is static, so a resolver for only the add and remove formats makes the text
            // predictable, and the finally block puts null back for other tests.
            global::Dravaza.Resources.Lookup = key => key.EndsWith(".Add.Format") ? "+{0} " : key.EndsWith(".Remove.Format") ? "-{0} " : null;
            try
            {
                // Selecting only C against installed A and B gives one addition and two removals,
                // written add first as "+1 -2 ", with Update as the action.
                status.Metrics = Install.Factory.State(Modifications.Generate(Raw("C")), installed, Rules, Names);

                Assert.Equal("+1 -2 ", viewModel.Metrics);
                Assert.Equal(Install.Model.States.Update, viewModel.Action);

                // Without metrics the text is empty and the action is UpToDate.
                status.Metrics = null;
                Assert.Equal(string.Empty, viewModel.Metrics);
                Assert.Equal(Install.Model.States.UpToDate, viewModel.Action);
            }
            finally
            {
                global::Dravaza.Resources.Lookup = null;
            }
        }

        [Fact]
        public void InstalledViewKeepsInstalledItemsAndListsChangedAndUnknownFiles()
        {
            // The tree is Root, then UI holding Clock (with A inside), B and C; only A and B are
            // installed.
            var configuration = new Configuration("1", FormKind.AND, "Root", true) { HashCodeRules = Rules, Items = new Items { Node("UI", Node("Clock", Node("A")), Node("B"), Node("C")) } };
            var actual = new List<RawFile> { new RawFile { Name = "gui/a.xml", Size = 11 }, new RawFile { Name = "gui/b.xml", Size = 5 } };
            var view = new Installed.ViewModel();

            Installed.Factory.Build(view, configuration, Modifications.Generate(DateTime.UtcNow, Raw("A", "B"), Files, actual));

            var group = Assert.Single(view);
            // C, not installed, is left out, while Clock stays as a group because it holds A.
            Assert.Equal(new[] { "Clock", "B" }, group.Select(item => item.Name));
            Assert.Equal("A", Assert.Single(group[0]).Name);
            Assert.StartsWith("2 (", view.Total);
            // gui/a.xml was recorded at 10 and is now 11, so it shows recorded and actual sizes;
            // gui/b.xml was never recorded, so it shows only its size 5.
            Assert.Equal("gui/a.xml (10/11)", Assert.Single(view.ModifiedFiles).Title);
            Assert.Equal("gui/b.xml (5)", Assert.Single(view.UnidentifiedFiles).Title);

            // A set with no file data lists its items and no files.
            Installed.Factory.Build(view, configuration, new ModStation.Modification.Model.Modifications { Modifications.Generate(Raw("A")).Single() });
            // The same view is reused; the empty ModifiedFiles shows the second build replaced the
            // lists from the first instead of adding to them.
            Assert.StartsWith("1 (0 ", view.Total);
            Assert.Empty(view.ModifiedFiles);
        }
    }
}

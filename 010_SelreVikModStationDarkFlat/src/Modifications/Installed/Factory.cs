/*
 * Builds the installed-modifications view model and renders it as a text report. Build walks the
 * configuration's groups recursively and keeps only leaves whose names appear in the actual
 * modifications, counting them per group and in total. It then compares actual file sizes against
 * expected ones to fill the modified and unidentified file lists and sets the total text.
 * Clipboard turns the same tree and lists into indented text, and Names returns actual
 * modification names that no configuration group allows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using Dravaza;
using Dravaza.Application;
using SelreVik.Model;
using SelreVik.ModStation.Configuration.Model;
using SelreVik.ModStation.Engine.Model;
using SelreVik.ModStation.Modification.Model;
using Item = SelreVik.ModStation.DarkFlat.Modifications.Installed.Item;
using ViewModel = SelreVik.ModStation.DarkFlat.Modifications.Installed.ViewModel;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed
{
    using Client = SelreVik.ModStation.Engine.Model.Client;

    public static class Factory
    {
        /// <summary>
        /// Indent added per nesting level: items directly under a group get 0, their children 50,
        /// grandchildren 100.
        /// </summary>
        public const long Indent = 50;

        public static void Build(ViewModel viewModel, Client model)
        {
            // Handing the client to the handler makes its Model setter subscribe to the client and
            // rebuild this view model.
            if (viewModel != null)
                viewModel.ActualModificationsChanged.Model = model;
        }

        public static void Build(ViewModel viewModel, Configuration.Model.Configuration configuration, Modification.Model.Modifications modifications)
        {
            // Reset runs first, so counts and lists are emptied even when configuration or
            // modifications are null.
            viewModel.Reset();
            if (configuration != null && modifications != null)
            {
                // Names go into a set for membership tests; duplicate names collapse into one
                // entry.
                var names = new HashSet<string>(modifications.Select(modification => modification.Name));
                foreach (var item in configuration.Items)
                {
                    var group = new Group.ViewModel(item);
                    group.TotalCount = Build(group, 0, item.Items, names);
                    // A group with no matching leaf is neither shown nor counted.
                    if (group.TotalCount > 0)
                    {
                        viewModel.Add(group);
                        viewModel.TotalCount += group.TotalCount;
                    }
                }
                Files.Build(viewModel, modifications, configuration.HashCodeRules);
                // The total size comes from the actual files and falls back to 0 when those or
                // their size are missing.
                viewModel.TotalSize = modifications.Files?.Actual?.Size ?? 0;
                viewModel.Total = Total.Generate(viewModel.TotalCount, viewModel.TotalSize);
            }
        }

        /// <summary>
        /// Returns how many leaves under items have a name in names, and adds to viewModel only
        /// those leaves and the branches that keep at least one child; for example a branch holding
        /// leaves A and B where only A is installed adds the branch with A and returns 1.
        /// </summary>
        private static long Build(Item.ViewModel viewModel, long indent, Configuration.Model.Items items, HashSet<string> names)
        {
            long total = 0;
            foreach (var item in items)
            {
                var itemViewModel = new Item.ViewModel(item, indent);
                if (item.IsLeaf)
                {
                    if (names.Contains(item.Name))
                    {
                        viewModel.Add(itemViewModel);
                        total++;
                    }
                }
                else
                {
                    total += Build(itemViewModel, indent + Indent, item.Items, names);
                    // A branch whose subtree matched nothing ends with no children, because its
                    // empty sub-branches were never added, so it is dropped here.
                    if (itemViewModel.Count > 0)
                        viewModel.Add(itemViewModel);
                }
            }
            return total;
        }

        public static class Total
        {
            public static string Generate(long totalCount, long totalSize)
            {
                var volume = VolumeConverter.FromBytes(totalSize).ToString("0");
                // A count of zero or less gives "0" without a size; otherwise the text is the
                // count followed by the size in parentheses.
                return totalCount <= 0 ? "0" : $"{totalCount} ({volume})";
            }
        }
        
        public static class Files
        {
            public static void Build(Installed.ViewModel viewModel, Modification.Model.Modifications modifications, HashCodeRules hashCodeRules)
            {
                // Without actual file data there is nothing to list.
                if (viewModel != null && modifications?.Files?.Actual != null && hashCodeRules != null)
                    foreach (var item in modifications.Files.Actual)
                    {
                        var name = item.Key;
                        var size = item.Value;
                        // A file present in both maps is listed as modified only when its sizes
                        // differ; a file only in the actual map is unidentified unless its hash
                        // code rule is Exclude; files only in the expected map are never visited.
                        if (modifications.Files.Expected.TryGetValue(name, out var expectedSize))
                        {
                            if (size != expectedSize)
                                viewModel.ModifiedFiles.Add(name, expectedSize, size);
                        }
                        else if (hashCodeRules[name] != HashCodeRules.Action.Exclude)
                            viewModel.UnidentifiedFiles.Add(name, size);
                    }
            }
        }

        public static class Clipboard
        {
            private const string TimestampFormat = "[{0} {1}]";
            public const string Indent = "  ";

            public static void Copy(string title, string platform, string path, DateTime timestamp, ViewModel viewModel)
            {
                if (viewModel != null)
                {
                    // The report starts with the OS, platform and total memory, then title with
                    // platform, path, an optional timestamp line and a blank line, followed by the
                    // group tree and the two file sections.
                    var memory = VolumeConverter.FromKiloBytes(Computer.Memory.Total).ToString("0");
                    var report = new StringBuilder();
                    report.AppendLine(Dravaza.OperatingSystem.Title + " " + Platform.Name + " [" + memory + "]");
                    report.AppendLine(title + $" ({platform})");
                    report.AppendLine(path);
                    Append(report, timestamp);
                    report.AppendLine();
                    foreach (var viewModelItem in viewModel)
                        Append(viewModelItem, string.Empty, report);
                    Files.Append(viewModel.UnidentifiedFiles, "ModStation.Modifications.Files.Unidentified.Message", report);
                    Files.Append(viewModel.ModifiedFiles, "ModStation.Modifications.Files.Modified.Message", report);
                    var text = report.ToString();
                    // The same text is written to the clipboard and to the console.
                    System.Windows.Clipboard.SetText(text);
                    Console.WriteLine(text);
                }
            }

            private static void Append(StringBuilder report, DateTime timestamp)
            {
                // DateTime.MinValue means no timestamp, and the line is left out.
                if (timestamp != DateTime.MinValue)
                {
                    report.AppendFormat(TimestampFormat, timestamp.ToShortDateString(), timestamp.ToLongTimeString());
                    report.AppendLine();
                }
            }

            private static void Append(Item.ViewModel viewModel, string indent, StringBuilder report)
            {
                Modification.Append(viewModel, indent, report);
                // Each nesting level adds two spaces, so group rows start flush and their leaves
                // start two spaces in.
                indent += Indent;
                foreach (var group in viewModel)
                    Append(group, indent, report);
            }
            
            protected static class Modification
            {
                public const string EnabledPrefix = "+ ";
                public const string DisabledPrefix = "- ";

                public static void Append(Item.ViewModel viewModel, string indent, StringBuilder report)
                {
                    report.Append(indent);
                    // Only leaves get a "+ " or "- " prefix from their Enabled flag; group titles
                    // already end with a colon.
                    if (viewModel.IsModification)
                        report.Append(viewModel.Enabled ? EnabledPrefix : DisabledPrefix);
                    report.AppendLine(viewModel.Title);
                }
            }

            protected static class Files
            {
                public const string UnidentifiedFilesMessage = "ModStation.Modifications.Files.Unidentified.Message";
                public const string ModifiedFilesMessage = "ModStation.Modifications.Files.Modified.Message";

                public static void Append(Installed.Files.ViewModel viewModel, string messageName, StringBuilder report)
                {
                    // An empty list writes nothing, not even its heading.
                    if (viewModel.Count > 0)
                    {
                        report.AppendLine();
                        report.AppendLine(Dravaza.Resources.Message(messageName) + ":");
                        foreach (var file in viewModel)
                            File.Append(file, report);
                    }
                }
            }

            protected static class File
            {
                public static void Append(Installed.File.ViewModel viewModel, StringBuilder report)
                {
                    // File lines always get one indent level, independent of the tree depth.
                    report.Append(Indent);
                    report.AppendLine(viewModel.Title);
                }
            }
        }

        public static class Names
        {
            public static IEnumerable<string> Generate(Client client)
            {
                var allowedNames = Configuration.Factory.Groups.Names.Generate(client.Configuration);
                // Except is deferred and distinct, so the result is evaluated when enumerated and
                // each name appears once.
                return client.Modifications.Actual.Names.Except(allowedNames);
            }
        }
    }
}

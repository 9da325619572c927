/*
 * Builds and applies the per-client modification sets that the engine tracks as Expected, Selected
 * and Actual. Build rebuilds a destination set from a source set's names, taking the enabled flag
 * from configuration and file sizes and transaction indexes from the client's transactions.
 * Selected.Build picks the source (Actual if it has entries, otherwise Expected), sets the
 * read-only flag, and rebuilds Selected. Selected.Apply saves Selected to the extensions folder
 * and copies the result into all three sets. Actual.Uninstall empties the folder, resets Selected
 * and applies it, so all sets end up matching the cleared state.
 */
using System;
using System.Collections.Generic;
using Dravaza.Application;
using Logger = Dravaza.Logger;
using EngineClient = SelreVik.ModStation.Engine.Model.Client;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Modifications
    {
        public static void Build(EngineClient client, SelreVik.ModStation.Modification.Model.Modifications source,
            SelreVik.ModStation.Modification.Model.Modifications destination)
        {
            // Nothing happens, and no notification is sent, if any argument is null.
            if (client != null && source!= null && destination != null)
            {
                var realm = client.Realm;
                var configuration = client.Configuration;
                var transactions = client.Transactions;
                // Changes are made inside a ContainerChangedLocker scope, and one
                // NotifyContainerChanged call is made at the end instead of reacting to each Clear
                // and Add.
                using (new ContainerChangedLocker(destination))
                {
                    // Destination is rebuilt from scratch; entries it held that are missing from
                    // source are dropped.
                    destination.Clear();
                    foreach (var sourceModification in source)
                    {
                        try
                        {
                            var name = sourceModification.Name;
                            // A modification with no configuration entry is treated as disabled
                            // rather than failing.
                            var enabled = configuration.Find(name)?.Enabled ?? false;
                            var destinationModification = new SelreVik.ModStation.Modification.Model.Modification
                            {
                                Name = name,
                                Enabled = enabled,
                                Package = Modifications.Files.Generate(configuration.Path(realm, name), transactions),
                                Patch = Modifications.File.Generate(configuration.Patch(realm, name), transactions),
                            };
                            destination.Add(destinationModification);
                        }
                        catch (Exception ex)
                        {
                            // A faulty modification is logged and skipped, and the rest of the
                            // source is still copied.
                            Logger.Log(new InvalidModification(sourceModification?.Name, ex));
                        }
                    }
                    destination.NotifyContainerChanged();
                    // The client is notified only after the container notification, once
                    // destination holds its final contents.
                    client.NotifyModificationsUpdated();
                }
            }
        }

        public static class File
        {
            public static SelreVik.ModStation.Modification.Model.Modification.File Generate(string path, 
                EngineClient.ClientTransactions transactions)
            {
                return new SelreVik.ModStation.Modification.Model.Modification.File
                {
                    Path = path,
                    Size = transactions.SizeOf(path),
                    Transaction = transactions.IndexOf(path)
                };
            }
        }

        public static class Files
        {
            public static SelreVik.ModStation.Modification.Model.Modification.Files Generate(List<string> paths, 
                EngineClient.ClientTransactions transactions)
            {
                var files = new SelreVik.ModStation.Modification.Model.Modification.Files();
                // A null path list gives an empty Files collection, not null.
                if (paths != null)
                {
                    foreach (string path in paths)
                    {
                        files.Add(new SelreVik.ModStation.Modification.Model.Modification.File
                        {
                            Path = path,
                            Size = transactions.SizeOf(path),
                            Transaction = transactions.IndexOf(path),
                        });
                    }
                }
                return files;
            }
        }

        public static class Selected
        {
            public static void Build(EngineClient client)
            {
                if (client != null)
                {
                    var configuration = client.Configuration;
                    var engineModifications = client.Modifications;
                    // The read-only flag is refreshed before the null checks below, so it is
                    // updated even when the rebuild is skipped.
                    ReadOnly.Build(client);
                    var transactions = client.Transactions;
                    if (configuration != null && engineModifications != null && transactions != null)
                    {
                        // A non-empty Actual set, meaning what is installed on disk, takes
                        // priority. Otherwise the configured Expected set seeds the selection.
                        var source = engineModifications.Actual.Count > 0 ? engineModifications.Actual : engineModifications.Expected;
                        var destination = engineModifications.Selected;
                        Modifications.Build(client, source, destination);
                    }
                }
            }

            public static void Apply(EngineClient client)
            {
                if (client != null && client.Modifications != null)
                {
                    var engineModifications = client.Modifications;
                    using (new ContainerChangedLocker(engineModifications))
                    {
                        // Actual.Generate writes the selection to the extensions folder before the
                        // in-memory sets are replaced.
                        var actual = Actual.Generate(engineModifications.Selected, client.Extensions.FullPath);
                        // Each set gets its own clone, so later edits to Selected do not change
                        // Expected or Actual.
                        engineModifications.Expected = (SelreVik.ModStation.Modification.Model.Modifications) actual.Clone();
                        engineModifications.Actual = (SelreVik.ModStation.Modification.Model.Modifications) actual.Clone();
                        engineModifications.Selected = (SelreVik.ModStation.Modification.Model.Modifications) actual.Clone();
                        client.NotifyModificationsUpdated();
                    }
                }
            }

            public static class ReadOnly
            {
                public static bool IsReadOnly(EngineClient client)
                {
                    if (client.IsReadOnly)
                    {
                        return true;
                    }
                    // With no configuration, the release date defaults to DateTime.MaxValue, which
                    // is always later than now, so such a client counts as read-only.
                    var realeaseDate = client.Configuration?.Releases.Release(client.Realm) ?? DateTime.MaxValue;
                    // Read-only also applies when the client version differs from the configured
                    // version, or when this realm's release time is still in the future in UTC.
                    return (client.Version != client.Configuration?.Version || realeaseDate > DateTime.UtcNow);
                }
                public static void Build(EngineClient client)
                {
                    if (client != null && client.Modifications != null)
                    {
                        client.Modifications.IsReadOnly = IsReadOnly(client);
                    }
                }
            }
        }

        public static class Actual
        {
            public static SelreVik.ModStation.Modification.Model.Modifications Generate(
                SelreVik.ModStation.Modification.Model.Modifications source, string path)
            {
                SelreVik.ModStation.Modification.Model.Modifications destination = null;
                if (source != null)
                {
                    destination = (SelreVik.ModStation.Modification.Model.Modifications) source.Clone();
                    // The file list is read from the serialized raw files at path. Actual and
                    // Expected both start from it, and Expected is a separate clone.
                    var files = SelreVik.Factory.Model.Files.Generate(SelreVik.Storage.Model.Raw.Files.Deserialize(path));
                    destination.Files.Actual = files;
                    destination.Files.Expected = (SelreVik.Model.Files) files.Clone();
                    // The result is written back to the same folder, so the saved state and the
                    // returned set match.
                    SelreVik.ModStation.Modification.Storage.Modifications.Serialize(path, destination);
                }
                return destination;
            }

            public static void Uninstall(EngineClient client)
            {
                string path = client?.Extensions.FullPath;
                try
                {
                    Logger.Log($"Uninstall '{path}'");
                    // The folder is cleared before Selected is reset and applied, so Apply reads
                    // an empty file list and saves an empty state.
                    Dravaza.Storage.Folder.Clear(path);
                    client.Modifications.Selected.Reset();
                    Selected.Apply(client);
                }
                catch (Exception ex)
                {
                    // Any failure in clearing, resetting or applying is logged against the path
                    // and not thrown.
                    Logger.Log(new CannotRemovePath(path, ex));
                }
            }
        }
    }
}

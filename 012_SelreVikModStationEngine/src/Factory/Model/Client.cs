/*
 * Turns raw client records into engine client models and back, and keeps one model per normalized
 * path in a clients collection. Add looks up the normalized path first and builds a model only
 * when none exists. Building registers the path with SelreVik, repairs the install, and then
 * attaches modification sets. The reverse Generate keeps only the path, the active flag and the
 * expected modifications. ClientTransactions maps configuration transactions to their positions so
 * that later lookups can find a file's index and size.
 */
using System;
using System.Collections.Generic;
using Path = Dravaza.Factory.Path;
using Logger = Dravaza.Logger;
using InvalidPath = Dravaza.InvalidPath;
using SelreVikClient = Dravaza.SelreVik;
using EngineClient = SelreVik.ModStation.Engine.Model.Client;
using EngineClients = SelreVik.ModStation.Engine.Model.Clients;
using EngineModifications = SelreVik.ModStation.Engine.Model.Modifications;
using ConfigurationTransactions = SelreVik.ModStation.Configuration.Model.Transactions;
using Raw = SelreVik.Model.Raw;
using RawClient = SelreVik.Model.Raw.Client;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Client
    {
        /// <summary>
        /// Unpacks the raw record and sends it to the path-based overload, so both entry points
        /// share the same lookup and creation rules.
        /// </summary>
        public static EngineClient Add(EngineClients clients, RawClient rawModel)
        {
            return Add(clients, rawModel.Path, rawModel.IsActive, rawModel.Modifications);
        }

        public static EngineClient Add(EngineClients clients, string path, bool isActive = false,
            List<Raw.Modification> modifications = null)
        {
            // Normalizing before Find means two spellings of the same folder resolve to one model
            // instead of creating duplicates.
            path = Path.Normalize(path);
            EngineClient model = clients.Find(path);
            // When the path is already known, the existing model is returned unchanged and the
            // given isActive and modifications are ignored.
            if (model == null)
            {
                model = Generate(path, isActive, modifications);
                // If Generate yields no model, nothing is added and the caller receives null.
                if (model != null)
                {
                    clients.Add(model);
                }
            }
            return model;
        }

        private static EngineClient Generate(string path, bool isActive = false,
            List<Raw.Modification> modifications = null)
        {
            EngineClient model = null;
            try
            {
                // Registering the path with SelreVik comes first; everything below depends on the
                // returned client's runner, executables and extensions folder.
                var client = SelreVikClient.Add(path);
                if (client != null)
                {
                    model = new EngineClient(client)
                    {
                        IsActive = isActive
                    };
                    // The repair runs before the modification sets are built, so the saved state
                    // is read only after the install files have been corrected.
                    Repair(model);
                    // Expected comes from the raw configuration, Selected starts as a freshly
                    // generated set, and Actual is read from the client's extensions folder on
                    // disk.
                    model.Modifications = new EngineModifications
                    {
                        Expected = Modification.Factory.Model.Modifications.Generate(modifications),
                        Selected = Modification.Factory.Model.Modifications.Generate(),
                        Actual = Modification.Storage.Modifications.Deserialize(client.Extensions.FullPath)
                    };
                    // The back-reference lets the modification set reach its owning client.
                    model.Modifications.Client = model;
                }
            }
            catch (Exception ex)
            {
                // A failure is logged against the path instead of being thrown, so one bad client
                // does not stop a whole batch in Clients.Generate.
                Logger.Log(new InvalidPath(path, ex));
            }
            return model;
        }

        /// <summary>
        /// Only Expected is saved; Selected and Actual are rebuilt from disk and configuration on
        /// the next load, and Files is always written as null.
        /// </summary>
        public static RawClient Generate(EngineClient model)
        {
            RawClient rawModel = null;
            if (model != null)
            {
                rawModel = new RawClient
                {
                    Path = model.Path,
                    IsActive = model.IsActive,
                    Modifications = Modification.Factory.Model.Modifications.Generate(model.Modifications?.Expected),
                    Files = null
                };
            }
            return rawModel;
        }

        public static void Repair(EngineClient model)
        {
            Repairer.Repair(model);
        }

        public static class ClientTransactions
        {
            public static EngineClient.ClientTransactions Generate(ConfigurationTransactions transactions)
            {
                var appendTransactions = new EngineClient.ClientTransactions();
                if (transactions != null)
                {
                    for (var i = 0; i < transactions.Count; i++)
                    {
                        var transaction = transactions[i];
                        // The loop index i becomes the transaction's position, which
                        // Modifications.File and Files later read back through IndexOf.
                        appendTransactions.Add(transaction.Path, i, transaction.Size);
                    }
                }
                return appendTransactions;
            }
        }
    }
}

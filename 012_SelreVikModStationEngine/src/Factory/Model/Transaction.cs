/*
 * Turns configuration transaction records into engine transactions for downloading, copying,
 * moving, removing, unpacking, patching and upgrading files in the configuration cache. The public
 * Generate chooses a handler by the record's exact runtime type. Each handler checks the shared
 * files set to decide what to do, then records the result in that set. Later records in the same
 * batch therefore see earlier records' effects. Cache paths are built from a version folder plus
 * the record's path. Copy and Move use the From version as source, and both fall back to a
 * download when the source file is not cached.
 */
using System;
using System.Collections.Generic;
using System.Net;
using ConfigurationFiles = SelreVik.ModStation.Configuration.Storage.Raw.Storage;
using EngineModel = SelreVik.ModStation.Engine.Model;
using WebHost = SelreVik.ModStation.Web.Host;
using ConfigurationTransactions = SelreVik.ModStation.Configuration.Model.Raw.Transactions;
using RawTransaction = SelreVik.ModStation.Configuration.Model.Raw.Transaction;
using T = System.Threading.CancellationToken;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Transaction
    {
        private delegate EngineModel.Transactions GeneratorHandler(EngineModel.Files files, ConfigurationTransactions rawTransactions, 
            RawTransaction.Transaction rawTransaction, string modificationName, WebClient host, T cancellationToken);

        /// <summary>
        /// Lookup is by exact runtime type, so a subclass or an unregistered type makes the
        /// dictionary indexer throw KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<Type, GeneratorHandler> Generator = new Dictionary<Type, GeneratorHandler>
        {
            { typeof(RawTransaction.Copy), Copy.Generate },
            { typeof(RawTransaction.Load), Load.Generate },
            { typeof(RawTransaction.Move), Move.Generate },
            { typeof(RawTransaction.Remove), Remove.Generate }
        };

        public static EngineModel.Transactions Generate(EngineModel.Files files, ConfigurationTransactions rawTransactions, RawTransaction.Transaction rawTransaction, string modificationName, WebClient host, T cancellationToken)
        {
            return Generator[rawTransaction.GetType()](files, rawTransactions, rawTransaction, modificationName, host, cancellationToken);
        }

        public static class Load
        {
            public static EngineModel.Transactions Generate(EngineModel.Files files, ConfigurationTransactions rawTransactions,  RawTransaction.Transaction rawTransaction, string modificationName, WebClient host, T cancellationToken)
            {
                EngineModel.Transactions transactions = null;
                if (rawTransaction is RawTransaction.Load rawTransactionLoad)
                {
                    // The target is the record's path under the current version folder of the
                    // cache.
                    var path = ConfigurationFiles.Cache.Combine(rawTransactions.Version, rawTransaction.Path);
                    if (rawTransactionLoad.IsRequired)
                    {
                        // A required file is downloaded when it is not cached yet, or when it is
                        // cached but not protected. Only protected files that are already cached
                        // are kept as they are.
                        if (!files.Contains(path) || !rawTransactionLoad.IsProtected)
                        {
                            var url = WebHost.Combine(rawTransactions.Version, rawTransaction.Path);
                            // The raw Id is converted to the integer code that engine transactions
                            // carry.
                            var code = SelreVik.ModStation.Configuration.Factory.Transaction.Id.Generate(rawTransaction.Id);
                            var size = rawTransaction.Size;
                            var transaction = Generate(url, code, path, size, modificationName, host, cancellationToken);
                            // The new download is recorded in files, so later records in the same
                            // batch treat this path as present.
                            files.Add(transaction);
                            transactions = new EngineModel.Transactions(transaction);
                        }
                    }
                    else
                    {
                        // A file that is no longer required is removed only if it is cached;
                        // otherwise the result stays null.
                        if (files.Contains(path))
                        {
                            transactions = Remove.Generate(files, rawTransactions, rawTransaction, modificationName, host, cancellationToken);
                        }
                    }
                }
                return transactions;
            }

            public static EngineModel.Transaction Generate(string url, int id, string path, long size, string modificationName, WebClient host, T cancellationToken)
            {
                EngineModel.Transaction transaction = null;
                if (!string.IsNullOrEmpty(path))
                {
                    // A non-positive size becomes 1: a record of 0 or -5 bytes gets Size and
                    // DownloadSize 1.
                    if (size <= 0)
                    {
                        size = 1;
                    }
                    transaction = new EngineModel.Load
                    {
                        ModificationName = modificationName,
                        Host = host,
                        Url = url,
                        Id = id,
                        Path = path,
                        Size = size,
                        DownloadSize = size
                    };
                }
                return transaction;
            }
        }

        public static class Copy
        {
            public static EngineModel.Transactions Generate(EngineModel.Files files, ConfigurationTransactions rawTransactions,  RawTransaction.Transaction rawTransaction, string modificationName, WebClient host, T cancellationToken)
            {
                EngineModel.Transactions transactions = null;
                var from = ConfigurationFiles.Cache.Combine(rawTransactions.From, rawTransaction.Path);
                // A copy is possible only when the file exists under the From version. Otherwise
                // the file is downloaded for the current version through Load.
                if (files.Contains(from))
                {
                    var to = ConfigurationFiles.Cache.Combine(rawTransactions.Version, rawTransaction.Path);
                    var code = Configuration.Factory.Transaction.Id.Generate(rawTransaction.Id);
                    var size = rawTransaction.Size;
                    var transaction = Generate(from, to, code, size, modificationName, cancellationToken);
                    files.Add(transaction);
                    transactions = new EngineModel.Transactions(transaction);
                }
                else
                {
                    transactions = Load.Generate(files, rawTransactions, rawTransaction, modificationName, host, cancellationToken);
                }
                return transactions;
            }

            public static EngineModel.Transaction Generate(string from, string to, int id, long size, string modificationName, T cancellationToken)
            {
                // DownloadSize is 0 because the copy reads from the local cache; Size still gets
                // the minimum of 1.
                return new EngineModel.Copy
                {
                    ModificationName = modificationName,
                    From = from,
                    Path = to,
                    Id = id,
                    Size = size > 0 ? size: 1,
                    DownloadSize = 0,
                    CancellationToken = cancellationToken
                };
            }
        }

        public static class Move
        {
            public static EngineModel.Transactions Generate(EngineModel.Files files, ConfigurationTransactions rawTransactions,  RawTransaction.Transaction rawTransaction, string modificationName, WebClient host, T cancellationToken)
            {
                EngineModel.Transactions transactions = null;
                var from = ConfigurationFiles.Cache.Combine(rawTransactions.From, rawTransaction.Path);
                if (files.Contains(from))
                {
                    // This cast to Load assumes the move record also carries the required flag.
                    if ((rawTransaction as RawTransaction.Load).IsRequired)
                    {
                        var to = ConfigurationFiles.Cache.Combine(rawTransactions.Version, rawTransaction.Path);
                        var code = Configuration.Factory.Transaction.Id.Generate(rawTransaction.Id);
                        var size = rawTransaction.Size;
                        var transaction = Generate(from, to, code, size, modificationName, cancellationToken);
                        // The source is removed from files before the target is added, since the
                        // file leaves the From version folder.
                        files.Remove(from);
                        files.Add(transaction);
                        transactions = new EngineModel.Transactions(transaction);
                    }
                    else
                    {
                        // When the file is no longer required, it is removed from the current
                        // version folder, if present, and then from the From version folder.
                        transactions = Remove.Generate(files, rawTransactions, rawTransaction, modificationName, host, cancellationToken);
                        // A temporary transactions object whose Version is the From version makes
                        // Remove.Generate build the From folder path.
                        var rawTransactionsTransactions = new ConfigurationTransactions
                        {
                            Version = rawTransactions.From
                        };
                        transactions.Append(Remove.Generate(files, rawTransactionsTransactions, rawTransaction, modificationName, host, cancellationToken));
                    }
                }
                else
                {
                    transactions = Load.Generate(files, rawTransactions, rawTransaction, modificationName, host, cancellationToken);
                }
                return transactions;
            }

            public static EngineModel.Transaction Generate(string from, string to, int id, long size, string modificationName, T cancellationToken)
            {
                return new EngineModel.Move
                {
                    ModificationName = modificationName,
                    From = from,
                    Path = to,
                    Id = id,
                    Size = size > 0 ? size: 1,
                    DownloadSize = 0,
                    CancellationToken = cancellationToken
                };
            }
        }

        public static class Remove
        {
            public static EngineModel.Transaction Generate(string modificationName, string path, int id, WebClient host, T cancellationToken)
            {
                return new EngineModel.Remove
                {
                    ModificationName = modificationName,
                    Path = path,
                    Id = id,
                    Size = 0,
                    DownloadSize = 0
                };
            }
            public static EngineModel.Transactions Generate(EngineModel.Files files, ConfigurationTransactions rawTransactions,  RawTransaction.Transaction rawTransaction, string modificationName, WebClient host, T cancellationToken)
            {
                EngineModel.Transaction transaction = null;
                var path = ConfigurationFiles.Cache.Combine(rawTransactions.Version, rawTransaction.Path);
                // A removal is generated only for a cached file. Otherwise a collection around a
                // null transaction is returned.
                if (files.Contains(path))
                {
                    var code = Configuration.Factory.Transaction.Id.Generate(rawTransaction.Id);
                    transaction = Generate(modificationName, path, code, host, cancellationToken);
                    // Removing the path from files stops later records in the batch from seeing
                    // the deleted file.
                    files.Remove(transaction);
                }
                return new EngineModel.Transactions(transaction);
            }
        }

        public static class Unpack
        {
            public static EngineModel.Transaction Generate(string from, string to, long size, string modificationName, T cancellationToken)
            {
                return new EngineModel.Unpack
                {
                    ModificationName = modificationName,
                    From =  from,
                    To = to,
                    Path = from,
                    Size = size,
                    DownloadSize = 0,
                    CancellationToken = cancellationToken
                };
            }
        }

        public static class Patch
        {
            public static EngineModel.Transaction Generate(string cachePath, string clientPath, string modsPath, string patch, long size, string modificationName,T cancellationToken)
            {
                return new EngineModel.PatchUp()
                {
                    ModificationName = modificationName,
                    CachePath = cachePath,
                    ClientPath = clientPath,
                    ModsPath = modsPath,
                    Path = patch,
                    Size = size,
                    DownloadSize = 0,
                    CancellationToken = cancellationToken
                };
            }
        }

        public static class Upgrade
        {
            public static EngineModel.Transaction Generate(string url, long size, string path, WebClient host, T cancellationToken)
            {
                // An upgrade is a plain download with id 0, named after the file name of its
                // target path.
                return Load.Generate(url, 0, path, size, System.IO.Path.GetFileName(path), host, cancellationToken);
            }
        }

        public static class File
        {
            public static class Configurations
            {
                public static EngineModel.Transaction Generate(WebClient host, T cancellationToken)
                {
                    var url = WebHost.Combine(".Configurations");
                    var path = ConfigurationFiles.Cache.Combine(".Configurations");
                    // The shared configuration index downloads with id 0, a placeholder size of 1
                    // and no modification name.
                    return Load.Generate(url, 0, path, 1, null, host, cancellationToken);
                }
            }

            public static class Transactions
            {
                public static EngineModel.Transaction Generate(string version, WebClient host, T cancellationToken)
                {
                    // Each version has its own transaction list, fetched from the same relative
                    // name on the web host and stored at that name in the cache.
                    var name = Dravaza.Factory.Path.Combine(version, ".Transactions");
                    var url = WebHost.Combine(name);
                    var path = ConfigurationFiles.Cache.Combine(name);
                    return Load.Generate(url, 0, path, 1, null, host, cancellationToken);
                }
            }
        }
    }
}

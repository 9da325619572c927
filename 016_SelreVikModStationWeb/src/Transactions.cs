/*
 * Fetches the ".Transactions" document for each configuration version from under the cache URL. It
 * either parses the document from memory or first saves it to the local raw cache and reads it
 * back from there. Both list forms go through the versions in order and stop at the first failure:
 * a download error surfaces as CannotDownloadFile and a null parse result as TransactionsBroken,
 * so no partial list is returned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;

using Dravaza;

using configurations = SelreVik.ModStation.Configuration.Model.Raw.Configurations;
using transaction = SelreVik.ModStation.Configuration.Model.Raw.Transactions;
using raw = SelreVik.ModStation.Configuration.Storage.Raw;

namespace SelreVik.ModStation.Web
{
    public static class Transactions
    {
        public static transaction Load(WebClient host, String version)
        {
            // The address is relative to Host.Cache.Url, which must already be set.
            var path = Host.Combine(version, ".Transactions");
            try
            {
                var data = host.DownloadData(path);

                transaction result = null;
                using (Stream stream = new MemoryStream(data))
                {
                    result = Configuration.Storage.Raw.Transactions.Deserialize(stream);
                }

                return result;
            }
            catch (System.Exception exception)
            {
                throw new CannotDownloadFile(path, exception);
            }
        }

        public static List<transaction> Load(WebClient host, configurations configurations)
        {
            var result = new List<transaction>();
            foreach (var configuration in configurations)
            {
                // Each version is downloaded and parsed in memory without touching the local
                // cache.
                var transaction = Load(host, configuration.Version);
                if (transaction == null)
                {
                    throw new Configuration.TransactionsBroken(configuration.Version);
                }

                result.Add(transaction);
            }

            return result;
        }

        // transaction
        public static List<transaction> Download(WebClient host, configurations configurations)
        {
            var result = new List<transaction>();
            foreach (var configuration in configurations)
            {
                // Download
                {
                    Download(host, configuration.Version);
                }

                // Deserialize
                var transaction = raw.Transactions.Deserialize(configuration.Version);
                if (transaction == null)
                {
                    throw new Configuration.TransactionsBroken(configuration.Version);
                }

                result.Add(transaction);
            }

            return result;
        }

        static void Download(WebClient host, string version)
        {
            // The remote address is built under the cache URL, while the local cache path uses the
            // same two segments without that prefix.
            var url = Host.Combine(version, ".Transactions");
            try
            {
                var path = Dravaza.Factory.Path.Combine(version, ".Transactions");

                // The earlier copy is removed, the directory is created, and the returned file
                // path is handed to the download.
                raw.Storage.Cache.File.Remove(path);

                var file = raw.Storage.Cache.File.CreateDirectory(path);

                Logger.Log("Load '" + url + "'");

                host.DownloadFile(url, file);

                // do not worry in case hide will not happen
                raw.Storage.Cache.File.Hide(path);
            }
            catch (System.Exception exception)
            {
                throw new CannotDownloadFile(url, exception);
            }
        }
    }
}

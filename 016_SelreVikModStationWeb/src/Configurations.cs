/*
 * Fetches the ".Configurations" document that sits under the current cache URL, either parsing it
 * straight from memory or saving it into the local raw cache. Both paths build the address from
 * Host.Cache.Url, so that URL must already be set by Host.Initialize or Host.Apply. Every failure
 * is rethrown as CannotDownloadFile carrying the address.
 */
using System;
using System.IO;
using System.Net;

using SelreVik.ModStation.Configuration.Model.Raw;
using SelreVik.ModStation.Configuration.Storage.Raw;

using Dravaza;
using raw = SelreVik.ModStation.Configuration.Storage.Raw.Storage;
using web = SelreVik.ModStation.Web.Host;

namespace SelreVik.ModStation.Web
{
    public static class Configurations
    {
        public static String Url => web.Combine(".Configurations");

        public static Configuration.Model.Raw.Configurations Load(WebClient host)
        {
            var uri = web.Combine(".Configurations");
            try
            {
                var data = host.DownloadData(uri);

                Configuration.Model.Raw.Configurations result = null;
                using (var stream = new MemoryStream(data))
                {
                    result = (Configuration.Model.Raw.Configurations) Configuration.Storage.Raw.Configurations.Serializer.Deserialize(stream);
                }

                return result;
            }
            catch (System.Exception exception)
            {
                throw new CannotDownloadFile(uri, exception);
            }
        }

        public static void Download(WebClient host)
        {
            var uri = Url;
            try
            {
                // Any earlier cached copy is removed first; the directory is then created and the
                // target file path returned for the download to write to.
                raw.Cache.File.Remove(".Configurations");

                var file = raw.Cache.File.CreateDirectory(".Configurations");
                
                Logger.Log($"Load '{uri}'");

                host.DownloadFile(uri, file);

                // download done
                // do not worry in case hide will not happen
                raw.Cache.File.Hide(".Configurations");
            }
            catch (System.Exception exception)
            {
                throw new CannotDownloadFile(uri, exception);
            }
        }
    }
}

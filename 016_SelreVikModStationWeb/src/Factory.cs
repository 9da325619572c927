/*
 * Turns a downloaded setup entry into an upgrade record, looks up host names for logging, and
 * lists the default URLs probed for headers.
 */
using System;
using System.Net;

using storage = SelreVik.ModStation.Configuration.Storage.Raw.Storage;
using web_ms = SelreVik.ModStation.Web.Model.ModStation;
using web_ms_setup = SelreVik.ModStation.Web.Model.ModStation.Setup;
using wg = Dravaza.Application;
using wg_model = Dravaza.Application.Model;
using wg_upgrade = Dravaza.Application.Model.Upgrade;

namespace SelreVik.ModStation.Web
{
    public static class Factory
    {
        /// <summary>
        /// Falls back to defaultVersion when the setup carries no version. The local path keeps
        /// only the URL's file name, so a Url ending in "/setup.exe" is stored as "setup.exe"
        /// inside the upgrade storage folder.
        /// </summary>
        public static wg_model.Upgrade Generate(web_ms_setup setup, String defaultVersion)
        {
            return new wg_upgrade()
            {
                Version = String.IsNullOrEmpty(setup.Version) ? defaultVersion : setup.Version,

                Url = setup.Url,
                Size = setup.Size,
                Path = storage.Upgrade.Combine(System.IO.Path.GetFileName(setup.Url))
            };
        }

        public static IPHostEntry Resolve(String url)
        {
            // No DNS query happens here; the host name is taken from the service point for the
            // URI.
            var servicePoint = ServicePointManager.FindServicePoint(new Uri(url));

            return new IPHostEntry() { HostName = servicePoint.Address.Host };
        }

        public static IPHostEntry Resolve(IPHostEntry host)
        {
            var hostName = host?.HostName;

            // resolve
            return String.IsNullOrEmpty(hostName) ? null : Dns.GetHostEntry(hostName);
        }

        public static class WGET
        {
            public static class Default
            {
                public static String[] Generate()
                {
                    return new String[]
                    {
                         Configurations.Url,
                         wg.Current.Upgrade.Url
                    };
                }
            }
        }
    }
}

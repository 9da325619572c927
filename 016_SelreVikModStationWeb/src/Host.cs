/*
 * Holds the process-wide state that decides which server the other download helpers talk to.
 * Initialize either fixes the cache URL directly or records a root URL and preferred version. Load
 * then downloads the root XML model, but only while no cache URL is known. Apply picks a
 * configuration from that model and copies its cache URL, availability flag and setup into shared
 * state. Every Combine overload prefixes its segments with Cache.Url, so callers such as
 * Configurations and Transactions depend on this order of calls. Changes to the cache URL and the
 * setup are logged with resolved host and mirror names.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Serialization;

using Dravaza;

using web_ms = SelreVik.ModStation.Web.Model.ModStation;
using web_ms_cache = SelreVik.ModStation.Web.Model.ModStation.Cache;
using web_ms_configuration = SelreVik.ModStation.Web.Model.ModStation.Configuration;
using web_ms_root = SelreVik.ModStation.Web.Model.ModStation;
using web_ms_setup = SelreVik.ModStation.Web.Model.ModStation.Setup;
using wg = Dravaza.Application;
using wg_model = Dravaza.Application.Model;
using wg_model_upgrade = Dravaza.Application.Model.Upgrade;

namespace SelreVik.ModStation.Web
{
    public static class Host
    {
        public static XmlSerializer Serializer = new XmlSerializer(typeof(web_ms_root));

        /// <summary>
        /// A non-empty cacheUrl skips the root lookup entirely, leaving Root's URL and preferred
        /// version at their empty defaults.
        /// </summary>
        public static void Initialize(String cacheUrl, String rootUrl, String preferredVersion)
        {
            if (!String.IsNullOrEmpty(cacheUrl))
            {
                Cache.Url = cacheUrl;
            }
            else
            {
                Root.PreferredVersion = preferredVersion;
                Root.Url = rootUrl;
            }
        }

        public static void Load(WebClient host)
        {
            // Once Cache.Url is set, whether by Initialize or an earlier Apply, calling Load again
            // downloads nothing.
            if (String.IsNullOrEmpty(Cache.Url))
                Apply(Root.Load(host));
        }

        // Setup
        public static wg_model_upgrade Setup
        {
            set
            {
                // The incoming upgrade is applied onto the shared current upgrade object, which
                // the getter returns.
                wg.Current.Upgrade.Apply(value);

                // Logging
                Log("Setup", value.Url);
            }
            get
            {
                return wg.Current.Upgrade;
            }
        }

        public static String Combine(String path1) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1);

        public static String Combine(String path1, String path2) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1, path2);

        public static String Combine(String path1, String path2, String path3) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1, path2, path3);

        public static String Combine(String path1, String path2, String path3, String path4) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1, path2, path3, path4);

        public static String Combine(String path1, String path2, String path3, String path4, String path5) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1, path2, path3, path4, path5);

        public static String Combine(String path1, String path2, String path3, String path4, String path5, String path6) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1, path2, path3, path4, path5, path6);

        public static String Combine(String path1, String path2, String path3, String path4, String path5, String path6, String path7) =>
            Dravaza.Factory.Path.Combine(Cache.Url, path1, path2, path3, path4, path5, path6, path7);

        public static void Apply(web_ms model)
        {
            // Setting Cache.Url here logs it only if it differs from the previous value. The setup
            // version falls back to the configuration's own version when the setup has none.
            var configuration = Select(model, Root.PreferredVersion);

            Cache.Url = configuration.Cache.Url;

            wg.Current.Available = configuration.IsAvailable;
            Setup = Factory.Generate(configuration.Setup, configuration.Version);
        }

        public static web_ms_configuration Select(web_ms model, String preferredVersion)
        {
            // The model indexer returns the entry whose version matches, otherwise the first
            // entry.
            var result = model[preferredVersion];

            var count = model?.Configurations?.Count ?? 0;
            if (count > 0)
            {
                Logger.Log($"Version: '{result?.Version}' (Total: {count})");
            }
            else
            {
                Logger.Log("Version: '" + result?.Version + "'");
            }

            return result;
        }

        /// <summary>
        /// Name resolution here only feeds the log. Any failure in it is logged and both names
        /// become null, so this step never throws. The second Resolve performs the DNS lookup on
        /// the host name the first one extracted.
        /// </summary>
        public static void Log(String title, String url)
        {
            System.Net.IPHostEntry host;
            System.Net.IPHostEntry mirror;
            try
            {
                host = Factory.Resolve(url);
                mirror = Factory.Resolve(host);
            }
            catch (System.Exception exception)
            {
                Logger.Log(exception);

                mirror = null;
                host = null;
            }

            Logger.Log(title + ": '" + url + "'");
            // Only the mirror's first address appears, via Address.ToString.
            Logger.Log("Host:'" + host?.HostName + "' Mirror:'" + mirror?.HostName + "' (" + Address.ToString(mirror?.AddressList) + ")");
        }

        // Host.Root
        public static class Root
        {
            /// <summary>
            /// Logs the request before downloading. Any download or XML failure is rethrown as
            /// CannotDownloadFile with the root URL.
            /// </summary>
            public static web_ms_root Load(WebClient host)
            {
                web_ms_root result = null;
                try
                {
                    Log();

                    using (var stream = new MemoryStream(host.DownloadData(Url)))
                        result = (web_ms_root) Serializer.Deserialize(stream);
                }
                catch (System.Exception exception)
                {
                    throw new CannotDownloadFile(Url, exception);
                }

                return result;
            }

            public static void Log()
            {
                if (String.IsNullOrEmpty(PreferredVersion))
                {
                    Logger.Log("Load '" + Url + "'");
                }
                else
                {
                    Logger.Log("Load '" + Url + "' Preferred version: '" + PreferredVersion + "'");
                }
            }

            public static String PreferredVersion { set; get; } = String.Empty;
            public static String Url { set; get; } = String.Empty;
        }

        // Host.Cache
        public static class Cache
        {
            static String url = String.Empty;

            public static String Url
            {
                get
                {
                    return url;
                }
                set
                {
                    // Assigning the same value again neither stores nor logs anything.
                    if (url != value)
                    {
                        url = value;

                        // Logging
                        Log("Cache", value);
                    }
                }
            }
        }

        // Host.Address
        public static class Address
        {
            /// <summary>
            /// Returns the first address, or null for a null or empty array.
            /// </summary>
            public static String ToString(System.Net.IPAddress[] addresses)
            {
                return ((addresses == null) || (addresses.Length == 0)) ? null : addresses[0].ToString();
            }
        }

        // Host.Addresses
        public static class Addresses
        {
            public static String ToString(System.Net.IPAddress[] addresses)
            {
                return ((addresses == null) || (addresses.Length == 0)) ? null : "[" + Join(addresses) + "]";
            }

            static String Join(System.Net.IPAddress[] addresses)
            {
                return String.Join("][", addresses.Select(address => address.ToString()));
            }
        }
    }
}

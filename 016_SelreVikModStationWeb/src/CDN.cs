/*
 * Fetches a text listing over HTTP and splits it into its non-empty lines, returning null rather
 * than throwing when the response is empty or any step fails.
 */
using System;
using System.Net;

using Dravaza;

namespace SelreVik.ModStation.Web
{
    public static class CDN
    {
        public static class Information
        {
            public const string Url = "http://iam.gcdn.co/info";

            public static string[] Load()
            {
                string[] result = null;
                try
                {
                    using (var web = new WebClient())
                    {
                        var text = web.DownloadString(Url);
                        if (!String.IsNullOrEmpty(text))
                        {
                            // Empty entries are dropped, so blank lines and consecutive separators
                            // add nothing to the array.
                            result = text.Split(Resources.BreakLines, StringSplitOptions.RemoveEmptyEntries);
                        }
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(exception);
                }

                return result;
            }
        }
    }
}

/*
 * Probes a list of URLs, by default the configurations address and the current upgrade address,
 * and records each response's headers keyed by URL.
 */
using System;
using System.Collections.Specialized;
using System.Net;

using Dravaza;

using web = SelreVik.ModStation.Web.Model.Files;
using web_default = SelreVik.ModStation.Web.Factory.WGET.Default;

namespace SelreVik.ModStation.Web
{
    public static class WGET
    {
        public static web Load()
        {
            return Load(web_default.Generate());
        }

        public static web Load(String[] urls)
        {
            // Load
            var result = new web();
            // One try covers the whole loop, so a failing or repeated URL ends probing and the
            // headers gathered so far are returned.
            try
            {
                foreach (var url in urls)
                {
                    using (var client = new WebClient())
                    {
                        // The body is opened only to obtain a response and is disposed unread.
                        using (client.OpenRead(url))
                        {
                        }

                        var copy = new NameValueCollection(client.ResponseHeaders);

                        result.Add(url, copy);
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

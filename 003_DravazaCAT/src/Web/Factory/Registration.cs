/*
 * Builds the registration host: a WebClient with a JSON content type and a no-cache header. It
 * also turns the register response into a Response by parsing the JSON as XML and reading the
 * session_id element. That session id is what Sender passes to the upload.
 */
using System.Net;
using System.Net.Http;

namespace Dravaza.CAT.Web.Factory
{
    public static class Registration
    {
        public static Web.Registration Generate()
        {
            var wc = new WebClient();

            wc.Headers[ HttpRequestHeader.ContentType] = Host.ContentType.Json;
            wc.Headers[ HttpRequestHeader.CacheControl] = Host.CacheControl.NoCache;

            return new Web.Registration()
            {
                Host = wc
            };
        }

        public static class Response
        {
            public static Host.Registration.Response Generate(string response)
            {
                var xml = Factory.Response.Generate(response);

                return new Host.Registration.Response()
                {
                    SessionId = Dravaza.Factory.Xml.Value.Generate(xml, Host.SessionId)
                };                       
            }
        }        
    }
}

/*
 * Writes tagged lines for the registration request and its raw response to the Logger.
 * Web.Registration.Post calls them before and after the POST. The request line includes the full
 * JSON body.
 */
using System.Net.Http;

namespace Dravaza.CAT.Logging
{
    public static class Registration 
    {
        public static class Request
        {
            public static void Log(string url, string method, string data)
            {                
                Logger.Log("[Registration.Request] Url: " + url + ", Method: " + method + ", Data: " + data);
            }
        }

        public static class Response
        {
            public static void Log(string response)
            {
                Logger.Log("[Registration.Response] " + response);
            }
        }
    }
}

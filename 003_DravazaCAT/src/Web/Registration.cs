/*
 * Wraps a WebClient for the synchronous JSON POST to the register endpoint. It logs the request
 * and the raw response and returns the parsed session id.
 */
using System;
using System.Net;
using System.Net.Http;

namespace Dravaza.CAT.Web
{
    public class Registration : IDisposable
    {
        public WebClient Host;

        public void Dispose()
        {
            // Clearing Host makes a second Dispose, and a later CancelAsync, do nothing.
            if (Host != null)
            {
                Host.Dispose();
                Host = null;
            }            
        }

        public void CancelAsync()
        {
            Host?.CancelAsync();
        }

        public Host.Registration.Response Post(string data)
        {
            Logging.Registration.Request.Log(Web.Host.Registration.Url, HttpMethod.Post.Method, data);

            // UploadString blocks until the reply arrives and throws a WebException on an HTTP
            // error; Sender.SendLog catches it and reports failure.
            var response = Host.UploadString(Web.Host.Registration.Url, HttpMethod.Post.Method, data);

            Logging.Registration.Response.Log(response);

            return Factory.Registration.Response.Generate(response);
        }
    }
}

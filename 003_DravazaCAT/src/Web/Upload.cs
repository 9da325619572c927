using System;
using System.IO;
using System.Net.Http;

namespace Dravaza.CAT.Web
{
    /// <summary>
    /// Posts a packed log file as a multipart form to the upload endpoint. It hashes the file,
    /// streams it inside the form with the session and hardware ids, and waits synchronously for
    /// the response. The response is logged after the file stream has been closed.
    /// </summary>
    public class Upload : IDisposable
    {
        public HttpClient Host;
        public string SessionId;
        public string HardwareId;

        public void Dispose()
        {
            if (Host != null)
            {
                Host.Dispose();
                Host = null;
            }
        }

        public void CancelAsync()
        {
            // Cancelling pending requests makes the blocking Wait in Post throw, so Sender records
            // a failure.
            Host?.CancelPendingRequests();
        }

        public HttpResponseMessage Post(string path)
        {
            HttpResponseMessage response;
            // The file is hashed before the upload stream is opened.
            var hashCode = Dravaza.Factory.HashCode.File.Generate(path);
              
            // FileMode.Open throws if the packed file is missing, which stops the send before
            // anything is posted.
            using (var fileStream = new FileStream(path, FileMode.Open))
            using (var streamContent = new StreamContent(fileStream))
            {
                var artifactsFile = System.IO.Path.GetFileName(path);
                var content = Factory.Upload.Generate(SessionId, HardwareId, streamContent, hashCode, artifactsFile);
                Logging.Upload.Request.Log(Web.Host.Upload.Url, SessionId, HardwareId, hashCode, path, content);

                var task = Host.PostAsync(Web.Host.Upload.Url, content);
                // Wait blocks the worker thread; a fault or cancellation surfaces as an
                // AggregateException.
                task.Wait();

                // An error HTTP status does not throw here; the response is returned and logged
                // like any other.
                response = task.Result;
            }

            // Log response
            Logging.Upload.Response.Log(response);

            return response;
        }
    }
}

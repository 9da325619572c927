/*
 * Writes tagged lines for the artifact upload. The request line records the URL, the session and
 * hardware ids, the file hash, the file name or path, and the multipart content as formatted by
 * the shared String factory. The response line formats the HTTP response the same way.
 */
using System;
using System.Net.Http;

namespace Dravaza.CAT.Logging
{
    public static class Upload
    {
        public static class Request
        {
            public static void Log(string url, string sessionId, string hardwareId, byte[] hashCode, string artifactsFile, MultipartFormDataContent request)
            {
                Logger.Log("[Upload.Request] Url: " + url + 
                                            ", session_id: " + sessionId +
                                            ", hw_id: " + hardwareId +
                                            ", file_hash: " + Dravaza.Factory.HashCode.Generate(hashCode).ToLower() +
                                            ", artifacts_file: '" + artifactsFile + "'" +
                                            ", Headers: " + Dravaza.Factory.String.Generate(request));
            }
        }
        
        public static class Response
        {
            public static void Log(HttpResponseMessage response)
            {
                Logger.Log("[Upload.Response] " + Dravaza.Factory.String.Generate(response));
            }
        }
    }
}

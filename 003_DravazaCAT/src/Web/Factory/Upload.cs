/*
 * Builds the upload host around a new HttpClient, and builds the multipart form that Web.Upload
 * posts.
 */
using System;
using System.Net.Http;

namespace Dravaza.CAT.Web.Factory
{
    public static class Upload
    {
        public static Web.Upload Generate(string sessionId, string hardwareId)
        {
            return new Web.Upload()
            {
                Host = new HttpClient(),
                SessionId = sessionId,
                HardwareId = hardwareId
            };
        }

        /// <summary>
        /// The form has four parts: session_id, hw_id, the lower-cased file_hash, and the file
        /// stream under artifacts_file with the given file name. The stream is added but not owned
        /// here; the caller disposes it.
        /// </summary>
        public static MultipartFormDataContent Generate(string sessionId, string hardwareId, StreamContent stream, byte[] hashCode, string artifactsFile)
        {
            var content = new MultipartFormDataContent();
                 
            content.Add(new StringContent(sessionId), Host.SessionId);
            content.Add(new StringContent(hardwareId), Host.HardwareId);
            content.Add(new StringContent(Dravaza.Factory.HashCode.Generate(hashCode).ToLower()), Host.FileHash);
            content.Add(stream, Host.ArtifactsFile, artifactsFile);

            return content;
        }        
    }
}

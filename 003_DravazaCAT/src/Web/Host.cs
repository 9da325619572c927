/*
 * Constants for the reporting service: the base URL, the endpoint URLs built from it, and the
 * names of form fields and response elements.
 */
namespace Dravaza.CAT.Web
{
    public static class Host
    {        
        /// <summary>
        /// The endpoint URLs below are built from this value as constants, so changing it changes
        /// both endpoints.
        /// </summary>
        public const string Url = "http://cat-reports.example/api/2";

        public const string Request = "Request";
        public const string Response = "Response";

        // http headers constants
        public const string SessionId = "session_id";
        public const string HardwareId = "hw_id";
        public const string FileHash = "file_hash";
        public const string ArtifactsFile = "artifacts_file";

        public static class CacheControl
        {
            public const string Key = "cache-control";
            public const string NoCache = "no-cache";
        }

        public static class ContentType
        {
            public const string Json = "application/json";
        }

        public static class Registration
        {            
            public const string Url = Host.Url + "/event/register/";
            public const string Name = "Registration";

            /// <summary>
            /// Holds only the session id taken from the register response.
            /// </summary>
            public struct Response
            {
                public string SessionId;
            }
        }

        public static class Upload
        {            
            public const string Url = Host.Url + "/artifact/upload/";
            public const string Name = "Upload";
        }
    }
}

/*
 * Formats an exception as one line with its type name in brackets, adding the status for a
 * WebException, e.g. "[WebException: Timeout] message"; the exception must not be null.
 */
using System.Net;

namespace Dravaza.Factory
{
    public static partial class Exception
    {
        public static class Message
        {
            public static string Generate(System.Exception exception)
            {
                if (exception is WebException webException)
                {
                    return $"[{webException.GetType().Name}: {webException.Status}] {webException.Message}";
                }

                return $"[{exception.GetType().Name}] {exception.Message}";
            }
        }
    }
}

using System.Linq;
using System.Net;

namespace Dravaza
{
  /// <summary>
  /// Exception messages from localized texts.
  /// </summary>
  public static class Exception
  {
    public static string Message(string key)
    {
      return Resources.Message(key);
    }

    /// <summary>
    /// Without a localized text, the key is followed by the values.
    /// </summary>
    public static string Format(string key, params object[] values)
    {
      string format = Resources.Message(key);

      return format == key ? key + ": " + string.Join(", ", values) : string.Format(format, values);
    }

    public static class Reason
    {
      public static class Web
      {
        private static readonly WebExceptionStatus[] Statuses =
        {
          WebExceptionStatus.ConnectFailure, WebExceptionStatus.NameResolutionFailure,
          WebExceptionStatus.ProxyNameResolutionFailure, WebExceptionStatus.ConnectionClosed,
          WebExceptionStatus.KeepAliveFailure, WebExceptionStatus.SendFailure,
          WebExceptionStatus.ReceiveFailure, WebExceptionStatus.Timeout
        };

        /// <summary>
        /// True when the exception, an inner one or one of an aggregate's is a failed connection.
        /// </summary>
        public static bool IsConnectionException(System.Exception exception)
        {
          while (exception != null)
          {
            if (exception is WebException webException && Statuses.Contains(webException.Status))
            {
              return true;
            }

            if (exception is System.AggregateException aggregateException)
            {
              return aggregateException.InnerExceptions.Any(IsConnectionException);
            }

            exception = exception.InnerException;
          }

          return false;
        }
      }
    }
  }
}

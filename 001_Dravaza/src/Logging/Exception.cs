/*
 * Logs an exception tree and keeps running Metrics for what was logged. Log prefixes the message
 * with "[Exception] ", writes it to the console and, timestamped, to the stream, then writes one
 * formatted line per exception and folds the exception into Metrics; Clear replaces Metrics with a
 * newly generated value.
 */
using System;
using System.IO;
using Dravaza.Factory;

namespace Dravaza.Logging
{
  public static class Exception
  {
    public static Metrics Metrics { get; private set; } = Factory.Exception.Metrics.Generate();

    public static void Clear()
    {
      Metrics = Factory.Exception.Metrics.Generate();
    }

    public static void Log(StreamWriter stream, string message, System.Exception exception)
    {
      // A null exception logs nothing, not even the message.
      if (exception != null)
      {
        message = "[Exception] " + message;

        Console.WriteLine(message);

        Timestamp.Log(stream, message);

        Log(stream, exception);

        Metrics = Factory.Exception.Metrics.Add(Metrics, exception);
      }
    }

    private static void Log(StreamWriter stream, System.Exception exception)
    {
      while (exception != null)
      {
        string message = Factory.Exception.Message.Generate(exception);

        Console.WriteLine(message);

        if (stream != null)
        {
          stream.WriteLine(message);
        }

        // Each inner exception of an aggregate is written recursively, then the walk stops.
        if (exception is AggregateException aggregateException)
        {
          foreach (System.Exception newException in aggregateException.InnerExceptions)
          {
            Log(stream, newException);
          }

          break;
        }

        exception = exception.InnerException;
      }
    }
  }
}

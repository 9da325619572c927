using System;

namespace Dravaza
{
  /// <summary>
  /// Writes to the console and, once Logging.Stream.Path is set, to the log file.
  /// </summary>
  public static class Logger
  {
    public static Logging.Metrics Exceptions => Logging.Exception.Metrics;

    public static void Log(string message)
    {
      Log(message, null);
    }

    public static void Log(System.Exception exception)
    {
      Log(string.Empty, exception);
    }

    public static void Log(string[] messages)
    {
      using (new Buffered())
      {
        foreach (string message in messages)
        {
          Log(message);
        }
      }
    }

    public static void Log(string message, System.Exception exception)
    {
      using (var stream = Logging.Stream.Create())
      {
        stream.Log(message, exception);
      }
    }

    /// <summary>
    /// Zips the log beside it and gives the archive's path with the exception metrics.
    /// </summary>
    public static Logging.Metrics Pack(out string path)
    {
      path = System.IO.Path.ChangeExtension(Logging.Stream.Path ?? System.IO.Path.Combine(System.IO.Path.GetTempPath(), "Log"), ".zip");

      return Logging.Stream.Pack(path);
    }

    /// <summary>
    /// Keeps the log file open while it lives, so the lines written meanwhile stay together.
    /// </summary>
    public sealed class Buffered : IDisposable
    {
      private readonly Logging.Stream stream = Logging.Stream.Create();

      public void Dispose()
      {
        stream.Dispose();
      }
    }
  }
}

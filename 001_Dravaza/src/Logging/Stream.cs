/*
 * Shares one append-mode log file among reference-counted handles: Create opens the writer on the
 * first handle, Dispose closes it when the last goes, and each public operation on the writer runs
 * under one static lock. Path must be set before the first Create, or the writer stays null and
 * messages reach only the console. Trim and Pack close the file to work on it and reopen it only
 * while handles remain.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using Dravaza.Factory;
using Dravaza.Storage;

namespace Dravaza.Logging
{
  public struct Stream : IDisposable
  {
    private static readonly object locker = new object();

    private static StreamWriter stream = null;

    private static long counter = 0;

    public static string Path { get; set; } = null;

    public const long DefaultMaximumLength = 1024 * 100; // 100Kb

    public static Stream Create()
    {
      lock (locker)
      {
        // The post-increment tests the old count, so only the step from zero to one handle opens
        // the file; each Create needs exactly one matching Dispose.
        if (0 == counter++)
        {
          Stream.Open();
        }
      }

      return new Stream();
    }

    public void Dispose()
    {
      lock (locker)
      {
        if (--counter == 0)
        {
          Stream.Close();
        }
      }
    }

    public static void Trim(long length = DefaultMaximumLength)
    {
      if (!string.IsNullOrEmpty(Stream.Path))
      {
        lock (locker)
        {
          Stream.Close();

          try
          {
            Exception.Clear();

            FileInfo fileInfo = new FileInfo(Stream.Path);

            // Metrics are reset either way; with the default 102400 bytes a 150000-byte log is
            // deleted and started afresh, while a 50000-byte one is kept and appended to.
            if (fileInfo.Exists && (fileInfo.Length > length))
            {
              fileInfo.Delete();
            }
          }
          catch (System.Exception exception)
          {
            Console.WriteLine(exception);
          }

          Stream.Open();
        }
      }
    }

    public static Metrics Pack(string packagePath)
    {
      Metrics metrics;

      lock (locker)
      {
        metrics = Exception.Metrics;

        // A handle may hold the writer open: it is closed so its buffered lines reach the file
        // and the file can be read, then reopened as in Trim.
        Stream.Close();

        try
        {
          if (!string.IsNullOrEmpty(Stream.Path))
          {
            // ZipArchiveMode.Create fails on an existing file, so the old package is removed
            // first.
            Storage.File.Remove(packagePath);

            using (ZipArchive archive = ZipFile.Open(packagePath, ZipArchiveMode.Create))
            {
              archive.CreateEntryFromFile(Stream.Path, System.IO.Path.GetFileName(Stream.Path));
            }
          }
        }
        catch (System.Exception exception)
        {
          Console.WriteLine(exception.ToString());
        }

        Stream.Open();
      }

      return metrics;
    }

    public void Log(string message, System.Exception exception)
    {
      // Holding the lock across both calls keeps one entry's lines together when threads log at
      // once.
      lock (locker)
      {
        Message.Log(Stream.stream, message);

        Exception.Log(Stream.stream, message, exception);
      }
    }

    private static void Open()
    {
      if ((Stream.stream == null) && (Stream.counter > 0) && !string.IsNullOrEmpty(Stream.Path))
      {
        Stream.stream = new StreamWriter(Stream.Path, true);
      }
    }

    private static void Close()
    {
      if (Stream.stream != null)
      {
        Stream.stream.Dispose();

        Stream.stream = null;
      }
    }

    private static class Message
    {
      public static void Log(StreamWriter stream, string message)
      {
        if (!string.IsNullOrEmpty(message))
        {
          Console.WriteLine(message);

          Timestamp.Log(stream, message);
        }
      }
    }
  }
}

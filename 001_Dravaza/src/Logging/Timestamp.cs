/*
 * Writes a message prefixed with the current UTC date and time; a null writer gets nothing.
 */
using System;
using System.IO;

namespace Dravaza.Logging
{
  public static class Timestamp
  {
    public static void Log(StreamWriter stream, string message)
    {
      if (stream != null)
      {
        DateTime dateTime = DateTime.UtcNow;

        stream.WriteLine($"[{dateTime.ToShortDateString()} {dateTime.ToLongTimeString()}] {message}");
      }
    }
  }
}

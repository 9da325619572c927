/*
 * Extension converting a DateTime to whole seconds since the Unix epoch after conversion to UTC;
 * fractions are truncated.
 */
using System;

namespace Dravaza.Factory
{
  public static class UnixDate
  {
    public static long Generate(this DateTime dateTime)
    {
      return (long)(dateTime.ToUniversalTime() - UnixDate.UnixFirstDate).TotalSeconds;
    }

    public static DateTime UnixFirstDate = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
  }
}

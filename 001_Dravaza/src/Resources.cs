using System;

namespace Dravaza
{
  /// <summary>
  /// Localized texts by key; the application sets Lookup, and without it the key is the text.
  /// </summary>
  public static class Resources
  {
    public static Func<string, string> Lookup { get; set; }

    public static readonly string[] BreakLines = { "\r\n", "\n", "\r" };

    public static string Message(string key)
    {
      return (key == null ? null : Lookup?.Invoke(key)) ?? key;
    }

    public static class StringFormat
    {
      /// <summary>
      /// A format text for string.Format, without the "{}" escape that XAML format texts start
      /// with.
      /// </summary>
      public static string Message(string key)
      {
        string message = Resources.Message(key);

        return message != null && message.StartsWith("{}") ? message.Substring(2) : message;
      }
    }
  }
}

using System.Text;
using System.Xml.Linq;

namespace Dravaza
{
  /// <summary>
  /// Encodings by name; no name means UTF-8. UTF-8 is written without a byte order mark.
  /// </summary>
  public static class Encoder
  {
    public static readonly Encoding Default = new UTF8Encoding(false);

    public static Encoding Select(string name)
    {
      Encoding encoding = string.IsNullOrEmpty(name) ? Default : Encoding.GetEncoding(name);

      return encoding.CodePage == Default.CodePage ? Default : encoding;
    }

    public static Encoding Select(Encoding encoding)
    {
      return encoding ?? Default;
    }

    public static class Name
    {
      /// <summary>
      /// The standard name of an encoding; no name stays null.
      /// </summary>
      public static string Select(string name)
      {
        return string.IsNullOrEmpty(name) ? null : Encoder.Select(name).WebName;
      }

      public static string Select(Encoding encoding)
      {
        return encoding?.WebName;
      }

      public static string Select(XDocument document)
      {
        return Select(document?.Declaration?.Encoding);
      }
    }
  }
}

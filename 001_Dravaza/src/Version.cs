using System.Text.RegularExpressions;

namespace Dravaza
{
  public static class Version
  {
    public static readonly System.Version Zero = new System.Version(0, 0, 0, 0);

    /// <summary>
    /// The leading dotted number of a version text, commas read as dots, e.g. "0, 9, 5, 1 #12" gives
    /// "0.9.5.1"; null when there is none.
    /// </summary>
    public static string Normalize(string value)
    {
      Match match = Regex.Match(value ?? string.Empty, @"\d+(\s*[.,]\s*\d+)*");

      return match.Success ? Regex.Replace(match.Value, @"\s", string.Empty).Replace(',', '.') : null;
    }

    /// <summary>
    /// Throws when the text holds no version.
    /// </summary>
    public static System.Version Generate(string value)
    {
      string version = Normalize(value);

      return System.Version.Parse(version != null && version.IndexOf('.') < 0 ? version + ".0" : version);
    }

    public static int Compare(string value1, string value2)
    {
      return Generate(value1).CompareTo(Generate(value2));
    }
  }
}

/*
 * Pulls tagged values out of text line by line. A tag matches when it occurs after the first
 * character and again later in the line; the text between is returned trimmed of spaces and tabs,
 * and Load maps each matching tag to its value.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.NetworkInformation;

namespace Dravaza.Storage
{
  public static class Text
  {
    public static char[] Trims = { ' ', '\t' };

    private static string Parse(string tag, string value)
    {
      string result = null;

      int start = value.IndexOf(tag);
      if (start > 0)
      {
        // Skips the tag and one character after it; for tag "version" in "<version>1.2</version>",
        // start 1 becomes 9, finish is 14, and Substring(9, 3) gives "1.2".
        start = start + tag.Length + 1;

        int finish = value.IndexOf(tag, start);

        if (finish > 0)
        {
          result = value.Substring(start, finish - start - 2);
          result = result.Trim(Trims);
        }
      }

      return result;
    }

    private static bool Parse(string line, string[] tags, out string key, out string value)
    {
      foreach (string tag in tags)
      {
        if ((value = Parse(tag, line)) != null)
        {
          key = tag;

          return true;
        }
      }

      key = value = null;

      return false;
    }

    public static Dictionary<string, string> Load(TextReader stream, string[] tags)
    {
      string line;

      Dictionary<string, string> result = new Dictionary<string, string>();

      while ((line = stream.ReadLine()) != null)
      {
        string key, value;

        if (Text.Parse(line, tags, out key, out value))
        {
          // Tags are tried in array order, and a second line yielding the same tag makes Add throw
          // ArgumentException.
          result.Add(key, value);
        }
      }

      return result;
    }

    public static Dictionary<string, string> Load(string path, string[] tags)
    {
      Dictionary<string, string> result = new Dictionary<string, string>();

      using (StreamReader stream = new StreamReader(path))
      {
        result = Load(stream, tags);
      }

      return result;
    }
  }
}

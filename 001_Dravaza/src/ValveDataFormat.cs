using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ValveDataFormat.Model
{
  /// <summary>
  /// One key of a key-value text file: a value, or children when the key opens braces.
  /// </summary>
  public class Item
  {
    public string Key { get; set; }

    public string Value { get; set; }

    public List<Item> Children { get; } = new List<Item>();
  }
}

namespace ValveDataFormat.Storage
{
  public static class Item
  {
    /// <summary>
    /// Parses a .vdf/.acf file into a root item whose children are the top-level keys; a missing
    /// file gives null.
    /// </summary>
    public static Model.Item Load(string path)
    {
      if (!File.Exists(path))
      {
        return null;
      }

      var root = new Model.Item();
      var parents = new Stack<Model.Item>();
      var parent = root;
      string key = null;
      string text = File.ReadAllText(path);

      for (int i = 0; i < text.Length; i++)
      {
        char symbol = text[i];

        if (symbol == '"')
        {
          var token = new StringBuilder();

          for (i++; i < text.Length && text[i] != '"'; i++)
          {
            token.Append(text[i] == '\\' && i + 1 < text.Length ? text[++i] : text[i]);
          }

          if (key == null)
          {
            key = token.ToString();
          }
          else
          {
            parent.Children.Add(new Model.Item { Key = key, Value = token.ToString() });
            key = null;
          }
        }
        else if (symbol == '{')
        {
          var item = new Model.Item { Key = key };
          parent.Children.Add(item);
          parents.Push(parent);
          parent = item;
          key = null;
        }
        else if (symbol == '}' && parents.Count > 0)
        {
          parent = parents.Pop();
        }
      }

      return root;
    }
  }
}

namespace ValveDataFormat.Factory
{
  using System;
  using System.Linq;

  public static class Item
  {
    /// <summary>
    /// Walks a dotted key such as "AppState.installdir" from the root; null when any part is
    /// missing.
    /// </summary>
    public static Model.Item Find(Model.Item root, string key)
    {
      foreach (string name in key.Split('.'))
      {
        root = root?.Children.FirstOrDefault(child => string.Equals(child.Key, name, StringComparison.OrdinalIgnoreCase));
      }

      return root;
    }
  }
}

/*
 * Realm and version strings, both required non-empty by the preferences validator.
 */
using System;

namespace Dravaza.Model
{
  public class Preferences
  {
    public string Realm { get; set; }

    public string Version { get; set; }
  }
}

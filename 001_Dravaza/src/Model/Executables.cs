/*
 * List of executables that also carries a version, version info and a folder split into Path and
 * SubPath, joined and normalized by FullPath, which is empty while both are empty. Clone builds a
 * new list of shallow item clones.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Dravaza.Factory;
using Dravaza.Storage;

namespace Dravaza.Model
{
  public class Executables : List<Executable>, ICloneable
  {
    public object Clone()
    {
      Executables result = new Executables();
      
      foreach (Executable item in this)
      {
        result.Add((Executable)item.Clone());
      }

      return result;
    }

    public FileVersionInfo VersionInfo { get; set; }

    public string Version { get; set; } = string.Empty;

    public string SubPath { get; set; } = string.Empty;

    public string Path { get; set; } = string.Empty;

    public string FullPath
    {
      get
      {
        return Factory.Path.Combine(Path, SubPath);
      }
    }
  }
}

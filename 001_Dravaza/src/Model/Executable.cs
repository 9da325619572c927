/*
 * Describes one executable: version info, version text, folder and file name. FullPath joins
 * folder and name through the normalizing Combine, and Clone copies members shallowly.
 */
using System;
using System.Diagnostics;
using ValveDataFormat.Model;
using Dravaza.Factory;
using Dravaza.Storage;

namespace Dravaza.Model
{
  public class Executable : ICloneable
  {
    public object Clone()
    {
      return this.MemberwiseClone();
    }

    public FileVersionInfo VersionInfo { get; set; }

    public string Version { get; set; }
    
    public string FileName { get; set; }

    public string Path { get; set; }

    public string FullPath
    {
      get
      {
        return Factory.Path.Combine(Path, FileName);
      }
    }
  }
}

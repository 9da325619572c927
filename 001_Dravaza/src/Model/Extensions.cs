/*
 * Holds a base folder whose FullPath appends the fixed res_mods folder, normalized; Clone copies
 * members shallowly.
 */
using System;
namespace Dravaza.Model
{
  public class Extensions : ICloneable
  {
    public const string FolderName = "res_mods";

    public object Clone()
    {
      return this.MemberwiseClone();
    }

    public string Path { get; set; }

    public string FullPath
    {
      get
      {
        return Factory.Path.Combine(Path, FolderName);
      }
    }
  }
}

/*
 * Builds an executable model for a loaded assembly by handing its file location to the storage
 * loader.
 */
using System.Reflection;
using Dravaza.Factory;
using Dravaza.Model;
using Dravaza.Storage;

namespace Dravaza.Factory
{
  public static class Executable
  {
    public static Model.Executable Generate(Assembly assembly)
    {
      return Storage.Executable.Load(assembly.Location);
    }
  }
}

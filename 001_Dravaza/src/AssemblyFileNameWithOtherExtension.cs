using System.Reflection;

namespace Dravaza
{
  /// <summary>
  /// The running program's file name with another extension, in its own folder or the given one,
  /// e.g. the settings file "SelreVik.ModStation.config".
  /// </summary>
  public class AssemblyFileNameWithOtherExtension
  {
    public AssemblyFileNameWithOtherExtension(string extension, string folder = null)
    {
      string location = (Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly()).Location;

      this.Path = System.IO.Path.Combine(folder ?? System.IO.Path.GetDirectoryName(location), System.IO.Path.ChangeExtension(System.IO.Path.GetFileName(location), extension));
    }

    public string Path { get; }
  }
}

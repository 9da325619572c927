/*
 * Names the operating system's bitness, "x64" or "x86", whatever this process's own bitness.
 */
using System;

namespace Dravaza
{
  public static class Platform
  {
    public static string Name
    {
      get
      {
        return Environment.Is64BitOperatingSystem ? "x64" : "x86";
      }
    }
  }
}

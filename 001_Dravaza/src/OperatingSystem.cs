using System;

namespace Dravaza
{
  public static class OperatingSystem
  {
    public const string KeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";

    /// <summary>
    /// The product name the system gives itself, else its version text.
    /// </summary>
    public static string Title
    {
      get
      {
        return Microsoft.Win32.Registry.GetValue(KeyName, "ProductName", null) as string ?? Environment.OSVersion.VersionString;
      }
    }
  }
}

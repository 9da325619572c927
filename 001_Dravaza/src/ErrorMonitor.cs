using System;
using System.Security.Cryptography;
using System.Text;

namespace Dravaza
{
  public static class ErrorMonitor
  {
    public const string KeyName = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Cryptography";

    /// <summary>
    /// A hash of the machine's id (its name where the system gives none), the same on every start.
    /// </summary>
    public static string HardwareId
    {
      get
      {
        string machine = Microsoft.Win32.Registry.GetValue(KeyName, "MachineGuid", null) as string ?? Environment.MachineName;

        return Factory.HashCode.Generate(SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(machine)));
      }
    }
  }
}

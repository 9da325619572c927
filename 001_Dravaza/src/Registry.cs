/*
 * Nested static classes mirror the registry path and end in a reader of the store client's folder
 * in the current user's hive.
 */
namespace Dravaza
{
  public static class Registry
  {
    public static class CurrentUser
    {
      public static class Software
      {
        public static class Valve
        {
          public static class Steam
          {
            public const string KeyName = @"Software\Valve\Steam";

            public const string ValueName = "SteamPath";

            /// <summary>
            /// The store client's folder, or null when the key or value is absent.
            /// </summary>
            public static string Path
            {
              get
              {
                // OpenSubKey gives null for a missing key, and ?. turns that into a null path. A
                // value that is not a string also gives null through as. The using statement
                // releases the key handle.
                using (var key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(KeyName))
                {
                  return key?.GetValue(ValueName) as string;
                }
              }
            }
          }
        }
      }
    }
  }
}

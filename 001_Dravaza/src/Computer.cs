namespace Dravaza
{
  public static class Computer
  {
    public static class Memory
    {
      /// <summary>
      /// Physical memory in kilobytes; 0 when the system does not tell.
      /// </summary>
      public static long Total
      {
        get
        {
          try
          {
            return (long)(new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1024);
          }
          catch (System.Exception)
          {
            return 0;
          }
        }
      }
    }
  }
}

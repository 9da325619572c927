/*
 * Computes an Adler-32 checksum of a string, summing each UTF-16 char value where the standard
 * sums bytes.
 */
namespace Dravaza.Factory
{
  public static class Adler32
  {
    public static uint Hashsum(string value)
    {
      uint sum1 = 1;
      uint sum2 = 0;

      foreach (char symbol in value)
      {
        sum1 = (sum1 + symbol) % 65521;
        sum2 = (sum2 + sum1) % 65521;
      }

      return (sum2 << 16) | sum1;
    }
  }
}

/*
 * Produces fingerprints: an int for an exception tree, an uppercase hex string for bytes, and a
 * file's SHA-1 digest. The exception fingerprint XORs each exception type's hash code into
 * int.MaxValue along the inner-exception chain.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Dravaza.Factory
{
  public static class HashCode
  {
    public static int Generate(System.Exception exception)
    {
      int result = int.MaxValue;

      while (exception != null)
      {
        result ^= exception.GetType().GetHashCode();

        // An aggregate folds in each inner exception's fingerprint and stops, as its
        // InnerException is just the first of them.
        if (exception is AggregateException aggregateException)
        {
          foreach (System.Exception newException in aggregateException.InnerExceptions)
          {
            result ^= Generate(newException);
          }

          break;
        }

        exception = exception.InnerException;
      }

      return result;
    }

    public static string Generate(byte[] hashCode)
    {
      StringBuilder result = new StringBuilder(2 * hashCode.Length);

      foreach (byte item in hashCode)
      {
        // { 0x0A, 0xFF } gives "0AFF".
        result.AppendFormat("{0:X2}", item);
      }

      return result.ToString();
    }

    public static class File
    {
      public static byte[] Generate(string path)
      {
        byte[] hashCode;

        using (FileStream fileStream = System.IO.File.OpenRead(path))
        {
          hashCode = SHA1.Create().ComputeHash(fileStream);
        }

        return hashCode;
      }
    }
  }
}

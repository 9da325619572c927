/*
 * Immutable pair of a count and a hash code, held as the exception logger's metrics.
 */
using System;
using Dravaza.Factory;

namespace Dravaza.Logging
{
  public struct Metrics
  {
    public readonly int Count;

    public readonly int HashCode;

    public Metrics(int count, int hashCode)
    {
      this.Count = count;

      this.HashCode = hashCode;
    }
  }
}

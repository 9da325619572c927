/*
 * Keeps a running count and combined hash of exceptions, returning a new metrics record on each
 * step instead of changing the old one.
 */
using Dravaza.Logging;

namespace Dravaza.Factory
{
    public static partial class Exception
    {
        public static class Metrics
        {
            public static Logging.Metrics Generate()
            {
                return new Logging.Metrics(0, int.MaxValue);
            }

            public static Logging.Metrics Add(Logging.Metrics metrics, System.Exception exception)
            {
                // XOR makes the combined hash ignore order, and the same hash value added twice
                // cancels itself out.
                return new Logging.Metrics(metrics.Count + 1, metrics.HashCode ^ HashCode.Generate(exception));
            }
        }
    }
}

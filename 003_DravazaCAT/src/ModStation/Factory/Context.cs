/*
 * Builds a new set of this product's command handlers, including a LogWasSent handler that
 * subscribes itself when created.
 */
using SelreVik.ModStation.CAT.Handler;

namespace SelreVik.ModStation.CAT.Factory
{
    public static class Context
    {
        public static Handlers Handler()
        {
            return new Handlers()
            {
                LogWasSent = new LogWasSent()
            };
        }
    }
}

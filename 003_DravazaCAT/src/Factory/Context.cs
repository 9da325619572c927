/*
 * Builds a Handlers set with new SendLog and SendError handlers, each of which owns its own
 * Sender.
 */
using Dravaza.CAT.Handler;

namespace Dravaza.CAT.Factory
{
    public static class Context
    {
        public static Handlers Handler()
        {
            return new Handlers()
            {
                SendLog = new SendLog(),
                SendError = new SendError()
            }; 
        }
    }
}

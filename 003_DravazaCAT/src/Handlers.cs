/*
 * Holds the two window handlers that Factory.Context.Handler fills in.
 */
using Dravaza.CAT.Handler;

namespace Dravaza.CAT
{
    public class Handlers
    {
        public SendLog SendLog;
        public SendError SendError;

        public Handlers()
        {}
    }   
}

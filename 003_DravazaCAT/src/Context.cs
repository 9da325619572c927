/*
 * Process-wide slot for the Handlers set that Factory.Context.Handler can build.
 */
namespace Dravaza.CAT
{
    public static class Context
    {
        public static Handlers Handler;
    }
}

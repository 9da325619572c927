using SelreVik.ModStation.CAT.Handler;

namespace SelreVik.ModStation.CAT
{
    /// <summary>
    /// This product's handlers of the Dravaza.CAT commands, set by the main program's Handler.
    /// </summary>
    public static class Context
    {
        public static Handlers Handler;
    }

    public class Handlers
    {
        public LogWasSent LogWasSent;
    }
}

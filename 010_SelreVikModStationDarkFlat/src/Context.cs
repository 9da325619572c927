/*
 * Holds one process-wide View in a static field shared by the handlers.
 */
namespace SelreVik.ModStation.DarkFlat
{
    public static class Context
    {
        public static View View;
    }
}

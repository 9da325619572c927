/*
 * Holds the menu's command handler; Factory.Handler fills it with an ItemProcessor.
 */
namespace SelreVik.ModStation.Settings.Menu
{
    public class Handlers
    {
        public Handler.ItemProcessor ItemProcessor;
    }
}

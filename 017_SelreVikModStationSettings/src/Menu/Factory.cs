using Dravaza.Control;

namespace SelreVik.ModStation.Settings.Menu
{
    public static class Factory
    {
        /// <summary>
        /// Item names; each is also the key of the item's text.
        /// </summary>
        public const string Information = "Settings.Menu.Item.Information";
        public const string TraceRoute = "Settings.Menu.Item.TraceRoute";

        /// <summary>
        /// The owner's Context shows the page chosen in the menu. A null view passes through.
        /// </summary>
        public static View Build(View view, IView owner)
        {
            if (view != null)
            {
                view.Owner = owner;
            }

            return view;
        }

        public static Handlers Handler()
        {
            return new Handlers
            {
                ItemProcessor = new Handler.ItemProcessor()
            };
        }
    }
}

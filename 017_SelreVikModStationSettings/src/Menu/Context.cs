namespace SelreVik.ModStation.Settings.Menu
{
    public static class Context
    {
        /// <summary>
        /// Set by the owner's factory from Factory.Build; null until then.
        /// </summary>
        public static View View;
    }
}

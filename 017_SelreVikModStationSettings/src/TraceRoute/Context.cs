namespace SelreVik.ModStation.Settings.TraceRoute
{
    public static class Context
    {
        /// <summary>
        /// Set by the owner's factory from Factory.View; null until then.
        /// </summary>
        public static View View;
    }
}

namespace SelreVik.ModStation.Background.TraceRoute
{
    using System.Net.NetworkInformation;

    /// <summary>
    /// Storage.
    /// </summary>
    public static class Storage
    {
        /// <summary>
        /// The tracer.
        /// </summary>
        private static readonly Tracer tracer = new Tracer();

        /// <summary>
        /// Trace the specified model.
        /// </summary>
        /// <param name="model">Model.</param>
        public static void Trace(Model model)
        {
            // The result reaches the caller only through the state and fields of the model.
            tracer.Run(model);

            return;
        }
    }
}

namespace SelreVik.ModStation.Settings.Information
{
    public static class Factory
    {
        /// <summary>
        /// Null clients (the Diagnosis program has none) show no client and send the log without
        /// clients.
        /// </summary>
        public static View View(Engine.Model.Clients clients)
        {
            return new View { Model = clients };
        }
    }
}

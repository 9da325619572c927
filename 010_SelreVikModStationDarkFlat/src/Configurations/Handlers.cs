/*
 * Holds the configuration handlers from the factory and disposes the state processor with them.
 */
using System;
using Handler = SelreVik.ModStation.DarkFlat.Configurations.Handler;

namespace SelreVik.ModStation.DarkFlat.Configurations
{
    public class Handlers : IDisposable
    {
        public Handler.StateProcessor StateProcessor;

        public void Dispose()
        {
            StateProcessor.Dispose();
        }
    }
}

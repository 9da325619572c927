/*
 * Exception with a fixed message that Raw.Configurations uses to wrap and log errors met while
 * reading the index file.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class LoadFailed : Exception
    {
        public LoadFailed(Exception innerException = null) : base(Dravaza.Exception.Message("ModStation.Configurations.Error.LoadFailed.Message"), innerException)
        {
        }
    }
}

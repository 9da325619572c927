/*
 * Exception with a fixed message taken from the SharedFailed identifier, optionally wrapping the
 * cause that made it fail.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class SharedFailed : Exception
    {
        public SharedFailed(Exception innerException = null) : base(Dravaza.Exception.Message("ModStation.Configurations.Error.SharedFailed.Message"), innerException)
        {
        }
    }
}

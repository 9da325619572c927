/*
 * Exception with a fixed message taken from the UpdateFailed identifier, optionally wrapping the
 * cause that made it fail.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class UpdateFailed : Exception
    {
        public UpdateFailed(Exception innerException = null) : base(Dravaza.Exception.Message("ModStation.Configurations.Error.UpdateFailed.Message"), innerException)
        {
        }
    }
}

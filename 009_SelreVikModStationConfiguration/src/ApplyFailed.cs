/*
 * Exception for a failed apply step; its message comes from the ApplyFailed format filled with the
 * url, optionally wrapping a cause.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class ApplyFailed : Exception
    {
        public ApplyFailed(string url, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.ApplyFailed.Format", url), innerException)
        {
        }
    }
}

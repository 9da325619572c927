/*
 * Exception for a failed download; its message comes from the DownloadFailed format filled with
 * the url, optionally wrapping a cause.
 */
namespace SelreVik.ModStation.Configuration
{
    using System;

    public class DownloadFailed : Exception
    {
        public DownloadFailed(string url, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.DownloadFailed.Format", url), innerException)
        {
        }
    }
}

/*
 * Thrown by the verifiers when a loaded file's version differs from the index entry's; the message
 * gets the file name, then the expected version, then the actual one.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;
    public class VersionBroken : Exception
    {
        public VersionBroken(string fileName, string expectedVersion, string actualVersion, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.VersionBroken.Format", fileName, expectedVersion, actualVersion), innerException)
        {
        }
    }
}

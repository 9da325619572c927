/*
 * Exception thrown by Verifier.Transactions when an entry count differs, formatted with the file
 * name, then the expected count, then the actual count.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;
    public class CountBroken : System.Exception
    {
        public CountBroken(string fileName, int expectedCount, int actualCount, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.NumbersBroken.Format", fileName, expectedCount, actualCount), innerException)
        {
        }
    }
}

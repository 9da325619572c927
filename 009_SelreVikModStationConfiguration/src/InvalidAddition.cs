/*
 * Thrown by Verifier.Additions when an addition names an item the configuration lacks; the message
 * gets the version, ".Additions" and that name, in that order.
 */
namespace SelreVik.ModStation.Configuration
{
    using System;
    public class InvalidAddition : Exception
    {
        public InvalidAddition(string version, string name, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.InvalidAddition.Format", version, ".Additions", name), innerException)
        {
        }
    }
}

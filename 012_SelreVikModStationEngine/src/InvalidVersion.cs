/*
 * Exception for an invalid version; it takes no arguments and uses a fixed message key.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class InvalidVersion: Exception
    {
        public InvalidVersion() :
            base(Dravaza.Exception.Message("ModStation.Engine.Error.InvalidVersion.Message"))
        {
        }
    }
}

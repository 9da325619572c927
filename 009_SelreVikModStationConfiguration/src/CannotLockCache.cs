/*
 * Exception with a fixed message taken from the Cache.Lock identifier; it takes no arguments and
 * wraps no cause.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class CannotLockCache : System.Exception
    {
        public CannotLockCache() : base(Dravaza.Exception.Message("ModStation.Configurations.Error.Cache.Lock.Message"))
        {
        }  
    }
}

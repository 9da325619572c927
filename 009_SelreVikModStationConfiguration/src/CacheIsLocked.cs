/*
 * Exception with a fixed message taken from the Cache.IsLocked identifier; it takes no arguments
 * and wraps no cause.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class CacheIsLocked : System.Exception
    {
        public CacheIsLocked() : base(Dravaza.Exception.Message("ModStation.Configurations.Error.Cache.IsLocked.Message"))
        {
        } 
    }
}

/*
 * Exception with a fixed message taken from the Cache.Unlock identifier; it takes no arguments and
 * wraps no cause.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class CannotUnlockCache : System.Exception
    {
        public CannotUnlockCache() : base(Dravaza.Exception.Message("ModStation.Configurations.Error.Cache.Unlock.Message"))
        {
        } 
    }
}

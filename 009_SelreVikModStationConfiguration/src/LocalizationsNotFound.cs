/*
 * Exception whose message is formatted from the LocalizationNotFound identifier with the given
 * name, optionally wrapping the cause that led to it.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class LocalizationsNotFound : Exception
    {
        public LocalizationsNotFound(string name, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.LocalizationNotFound.Format", name), innerException)
        {
        }
    }
}

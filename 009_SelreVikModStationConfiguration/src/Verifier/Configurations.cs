/*
 * Runs the four per-version checks for one index entry in the order transactions, configuration,
 * localizations, then additions; the first failure throws and the later checks do not run.
 */
namespace SelreVik.ModStation.Configuration.Verifier
{
    using Raw = SelreVik.ModStation.Configuration.Model.Raw;
    public static class Configurations
    {
        public static void Verify(Raw.Configurations.Configuration configurations, Raw.Configuration configuration, Raw.Localizations localizations, Raw.Transactions transactions, Raw.Additions additions)
        {
            Transactions.Verify(configurations.Version, configurations.Transactions, transactions);
            Verifier.Configuration.Verify(configurations.Version, configuration);
            Verifier.Localizations.Verify(configurations.Version, localizations);
            // Runs after the configuration check, so configuration is known to be non-null by this
            // point.
            Verifier.Additions.Verify(configurations.Version, configuration, additions);
        }
    }
}

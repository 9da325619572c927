/*
 * Assembles the model configuration from a raw configuration and separately loaded releases,
 * expected dates, localizations, transactions and additions, handing each part to its own factory.
 * It also writes the core part back. The localization for the configuration itself is looked up by
 * the configuration's name. The whole localization list is also passed on to Items, so each item
 * finds its own entry by item name.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    using SelreVik.ModStation.Configuration.Model.Raw.Transaction;

    public static class Configuration
    {
        public static Model.Configuration Generate(
            Model.Raw.Configurations.Releases rawReleases,
            Dictionary<string, System.DateTime> expectedDates,
            Model.Raw.Configuration rawConfiguration,
            Model.Raw.Localizations rawLocalizations,
            Model.Raw.Transactions rawTransactions,
            Model.Raw.Additions rawAdditions)
        {
            // rawConfiguration and rawLocalizations are dereferenced without checks, so both must
            // be non-null. Other inputs go to factories that accept null, such as Additions, which
            // then returns null, and Releases, which then returns an empty set. Enabled goes
            // through the Dravaza attribute factory in both directions.
            var configuration = new Model.Configuration(rawConfiguration.Version, rawConfiguration.Kind, rawConfiguration.Name, Dravaza.Factory.Attribute.Boolean.Generate(rawConfiguration.Enabled))
            {
                Releases     = Factory.Releases.Generate(rawReleases, expectedDates),
                Items        = Factory.Items.Generate(rawConfiguration.Items, rawLocalizations),
                Paths        = Factory.Paths.Generate(rawConfiguration.Paths),
                Patches      = Factory.Patches.Generate(rawConfiguration.Patches),
                Localization = Factory.Localization.Generate(rawLocalizations.Find(rawConfiguration.Name)),
                Transactions = Factory.Transactions.Generate(rawTransactions),
                Additions    = Factory.Additions.Generate(rawAdditions),
                HashCodeRules = Factory.HashCodeRules.Generate(rawConfiguration.HashCodeRules),
            };

            return configuration;
        }

        /// <summary>
        /// Reverse conversion writes only version, name, kind, enabled, items, paths and patches;
        /// releases, localizations, transactions, additions and hash rules are not carried back.
        /// </summary>
        public static Model.Raw.Configuration Generate(Model.Configuration configuration)
        {
            // The Items, Paths and Patches factories return null instead of an empty list when
            // there is nothing to write.
            var rawConfiguration = new Model.Raw.Configuration
            {
                Version = configuration.Version,
                Name    = configuration.Name,
                Kind    = configuration.Kind,
                Enabled = Dravaza.Factory.Attribute.Boolean.Generate(configuration.Enabled),
                Items   = Factory.Items.Generate(configuration.Items),
                Paths   = Factory.Paths.Generate(configuration.Paths),
                Patches = Factory.Patches.Generate(configuration.Patches),
            };

            return rawConfiguration;
        }
    }
}

/*
 * Turns the whole set of configurations into cache files and back. Loading reads the
 * ".Configurations" index first, then for each listed version loads its four per-version files,
 * checks them with Verifier.Configurations and builds one model; saving writes each version's four
 * files and the index last. A missing or unreadable index makes Deserialize return null, while a
 * failed check throws out of the whole load.
 */
namespace SelreVik.ModStation.Configuration.Storage
{
    using System.Collections.Generic;
    public static class Configurations
    {
        public static Model.Configurations Deserialize()
        {
            // Stays null when no index was read, so callers get null rather than an empty set.
            Model.Configurations configurations = null;
            Model.Raw.Configurations raw = Raw.Configurations.Deserialize();
            if (raw != null)
            {
                configurations = new Model.Configurations();
                // Dates are computed once from the whole index before the loop, since every
                // entry's model is built with this shared table.
                Dictionary<string, System.DateTime> dates = SelreVik.ModStation.Configuration.Factory.Releases.ExpectedDate.Generate(raw);

                foreach (Model.Raw.Configurations.Configuration duplicate in raw)
                {
                    var version = duplicate.Version;
                    var releases = duplicate.Releases;
                    Model.Raw.Configuration configuration = Raw.Configuration.Deserialize(version);
                    Model.Raw.Localizations localizations = Raw.Localizations.Deserialize(version);
                    Model.Raw.Transactions transactions = Raw.Transactions.Deserialize(version);
                    Model.Raw.Additions additions = Raw.Additions.Deserialize(version);

                    // Throws FileNotFound, VersionBroken, CountBroken or InvalidAddition on the
                    // first mismatch; nothing catches it here, so one bad version aborts the load
                    // and no partial set is returned.
                    Verifier.Configurations.Verify(duplicate, configuration, localizations, transactions, additions);

                    Model.Configuration model = Factory.Configuration.Generate(releases, dates, configuration, localizations, transactions, additions);
                    configurations.Add(model);
                }
            }
            return configurations;
        }

        public static void Serialize(Model.Configurations configurations)
        {
            // A null argument writes nothing, leaving any earlier files as they were.
            if (configurations != null)
            {
                Model.Raw.Configurations model = new Model.Raw.Configurations();
                foreach (Model.Configuration configuration in configurations.Values)
                {
                    var version = configuration.Version;
                    // The stored transaction count is what Verifier.Transactions later compares
                    // with the length of the loaded ".Transactions" list.
                    model.Add(new Model.Raw.Configurations.Configuration()
                    {
                        Version = version,
                        Transactions = configuration.Transactions.Count,
                        Releases = Factory.Releases.Generate(configuration.Releases)
                    });

                    Model.Raw.Configuration data = Factory.Configuration.Generate(configuration);
                    Model.Raw.Localizations localizations = Configuration.Factory.Localization.Generate(configuration);
                    Model.Raw.Transactions transactions = Configuration.Factory.Transactions.Generate(configuration);
                    Model.Raw.Additions additions = Configuration.Factory.Additions.Generate(configuration);

                    Raw.Configuration.Serialize(data);
                    Raw.Localizations.Serialize(localizations);
                    Raw.Transactions.Serialize(transactions);
                    Raw.Additions.Serialize(additions);
                }
                Raw.Configurations.Serialize(model);
            }
        }
    }
}

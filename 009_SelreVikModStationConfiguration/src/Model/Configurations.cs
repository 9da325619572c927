/*
 * Keeps the known configurations keyed by version and chooses the one to use for a realm. Actual
 * walks every configuration and keeps those whose release date for the realm has passed. It picks
 * the highest version through Max and returns a realm-filtered deep copy built by Copy.
 * IsDifferent and Contains compare this set with a raw index by version, transaction count and
 * release dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Model = SelreVik.ModStation.Configuration.Model;
using Raw = SelreVik.ModStation.Configuration.Model.Raw;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Configurations: Dictionary<string, Configuration>
    {
        public void Add(Configuration configuration)
        {
            if(configuration != null)
            {
                // A second configuration with the same version replaces the first.
                this[configuration.Version] = configuration;
            }
        }
        
        public Configuration Copy(Configuration source, string realm)
        {
            Configuration result =  null;
            if(source != null)
            {
                // Every part is cloned, so the copy can change without touching the stored
                // configuration; Items.Copy(realm) also drops items with no children and no path
                // for the realm.
                result = new Configuration(source.Version, source.Kind, source.Name, source.Enabled)
                {
                    Releases = (Releases) source.Releases.Clone(),
                    Items = source.Items.Copy(realm),
                    Paths = (Paths) source.Paths.Clone(), 
                    Patches = (Patches) source.Patches.Clone(),
                    Localization = (Localizations) source.Localization?.Clone(), 
                    Transactions = (Transactions) source.Transactions.Clone(),
                    Additions = (Additions) source.Additions.Clone(),
                    HashCodeRules = (SelreVik.Model.HashCodeRules) source.HashCodeRules.Clone()
                };
            }
            return result;
        }
        
        public Configuration Actual(string realm)
        {
            Configuration result =  null;
            if(!string.IsNullOrEmpty(realm))
            {
                DateTime localTimestamp = DateTime.UtcNow;
                foreach(var configuration in Values)
                {
                    // Release gives DateTime.MaxValue for a realm with no release, so such a
                    // configuration is never chosen.
                    DateTime releaseDate = configuration.Releases.Release(realm);
                    if(releaseDate <= localTimestamp)
                    {
                        result =  Max(result, configuration);
                    }
                }
            }
            // Null when the realm is empty or nothing is released yet, because Copy passes a null
            // source through.
            return Copy(result, realm);
        }

        /// <summary>
        /// Compares against a downloaded index. A different count of entries or of distinct
        /// versions, or any version that is missing or does not match, means the two differ, so a
        /// version listed twice counts as different.
        /// </summary>
        public bool IsDifferent(Raw.Configurations configurations)
        {
            if(Count != configurations.Count || Count != configurations.Select(configuration => configuration?.Version).Distinct().Count())
            {
                return true;
            }

            foreach(var configuration in configurations)
            {
                if(!Contains(configuration))
                {
                    return true;
                }
            }

            return false;
        }

        public bool Contains(Raw.Configurations.Configuration configuration)
        {
            Model.Configuration result = null;
            if(TryGetValue(configuration?.Version, out result))
            {
                // The raw entry's transaction number must equal the local transaction count, and
                // its release dates must match realm by realm through Model.Releases.Equals.
                if(result.Transactions.Count == (configuration?.Transactions ?? 0) && result.Releases.Equals(configuration.Releases))
                {
                    return true;
                }
            }

            return false;
        }

        private Model.Configuration Max(Model.Configuration value1, Model.Configuration value2)
        {
            if(value1 != null)
            {
                if(value2 != null)
                {
                    // A null side loses to the other. When Compare gives zero or less, value2
                    // wins, so among equal versions Actual keeps the one met later in its loop.
                    var result = Dravaza.Version.Compare(value1.Version, value2.Version);
                    return (result <= 0) ? value2 : value1;
                }
                else
                {
                    return value1;
                }
            }
            else
            {
                return value2;
            }
        }   
    }
}

/*
 * Release dates of one configuration keyed by realm. Lookups upper-case the realm, so entries are
 * found only under upper-case keys. Equals compares another Releases or a serialized raw release
 * list by count and per-realm date, ignoring expected dates.
 */
using System;
using System.Collections.Generic;

using RawConfigurations = SelreVik.ModStation.Configuration.Model.Raw.Configurations;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Releases: Dictionary<string, RawConfigurations.Release>, ICloneable
    {
        public override int GetHashCode()
        {
            int result = int.MaxValue;
            foreach(var release in this)
            {
                result =  result ^ release.Key.GetHashCode() ^ release.Value.GetHashCode();
            }

            return result;
        }

        public override bool Equals(object value)
        {
            var releases = value as Model.Releases;
            var rawReleases = value as RawConfigurations.Releases;
            if(releases != null)
            {
                if(releases.Count != Count)
                {
                    return false;
                }

                foreach(var release in this)
                {
                    // Release gives MaxValue for a realm the other lacks, so the check fails
                    // unless the stored date is MaxValue; a null value never compares equal.
                    if(!releases.Release(release.Key).Equals(release.Value?.ReleaseDate))
                    {
                        return false;        
                    }
                }
            }
            else if(rawReleases != null)
            {
                if(rawReleases.Count != Count)
                {
                    return false;
                }

                foreach(var entry in rawReleases)
                {
                    // Raw realms go through Release, so "eu" in the raw list matches an "EU" key
                    // here.
                    if(!Release(entry.Realm).Equals(entry.ReleaseDate))
                    {
                        return false;        
                    }
                }
            }
            else
            {
                return false;
            }

            return true;
        }

        public object Clone()
        {
            var result = new Releases();
            foreach(var entry in this)
            {
                result.Add(entry.Key, (RawConfigurations.Release) entry.Value.Clone());
            }

            return result;
        }

        public DateTime Release(string realm)
        {
            // MaxValue stands for not released, so a configuration with it never passes Actual's
            // date check.
            if(string.IsNullOrEmpty(realm))
            {
                return DateTime.MaxValue;
            }

            RawConfigurations.Release release = null;
            TryGetValue(realm.ToUpper(), out release);
            return release?.ReleaseDate ?? DateTime.MaxValue;
        }

        public DateTime ExpectedDate(string realm)
        {
            if(string.IsNullOrEmpty(realm))
            {
                return DateTime.MaxValue;
            }

            RawConfigurations.Release release = null;
            TryGetValue(realm.ToUpper(), out release);
            // A missing realm falls back to Factory.Releases.ExpectedDate.Nearest, while an empty
            // realm gets MaxValue.
            return release?.ExpectedDate ?? Factory.Releases.ExpectedDate.Nearest;
        }
    }
}

/*
 * Builds the model release set from raw releases, writes it back as clones, and computes an
 * expected date per realm. ExpectedDate.Generate scans every raw configuration and keeps the
 * latest release date seen for each realm. Select uses that date only while it lies in the future,
 * and otherwise uses one day from now. Forward generation stamps each cloned release with the
 * selected date.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System;
    using System.Collections.Generic;

    using static SelreVik.ModStation.Configuration.Model.Raw.Configurations;

    public static class Releases
    {
        public static Model.Releases Generate(IEnumerable<Release> rawReleases, Dictionary<string, DateTime> expectedDates)
        {
            Model.Releases releases = new Model.Releases();
            if (rawReleases != null)
            {
                foreach (Release rawRelease in rawReleases)
                {
                    // The clone receives the ExpectedDate, so the raw release passed in is not the
                    // object that is changed.
                    Release release = (Release)rawRelease.Clone();

                    release.ExpectedDate = ExpectedDate.Select(expectedDates, rawRelease.Realm);
                    releases.Add(rawRelease.Realm, release);
                }
            }

            return releases;
        }

        public static Model.Raw.Configurations.Releases Generate(Model.Releases releases)
        {
            Model.Raw.Configurations.Releases rawReleases = new Model.Raw.Configurations.Releases();
            if (releases != null)
            {
                foreach (var release in releases.Values)
                {
                    rawReleases.Add((Release)release.Clone());
                }
            }

            return rawReleases;
        }

        #region ExpectedDate Specific Classes

        public static class ExpectedDate
        {
            public static Dictionary<string, DateTime> Generate(Model.Raw.Configurations rawConfigurations)
            {
                Dictionary<string, DateTime> result = new Dictionary<string, DateTime>();
                void AddReleaseDate(string realm, DateTime releaseDate)
                {
                    if (result.TryGetValue(realm, out DateTime existingReleaseDate))
                    {
                        // Only a strictly later date replaces the stored one. For example, release
                        // dates on day 1 and day 3 for one realm leave day 3, whichever order they
                        // arrive in.
                        if (existingReleaseDate < releaseDate)
                        {
                            result[realm] = releaseDate;
                        }
                    }
                    else
                    {
                        result.Add(realm, releaseDate);
                    }
                }

                foreach (var configuration in rawConfigurations)
                {
                    foreach (var release in configuration.Releases)
                    {
                        AddReleaseDate(release.Realm, release.ReleaseDate);
                    }
                }

                return result;
            }

            public static DateTime Select(Dictionary<string, DateTime> expectedDates, string realm)
            {
                // A realm missing from the map, or one whose stored date has passed, falls back to
                // Nearest. For example, a date two days ahead is kept, while one a minute ago
                // becomes now plus one day. The comparison uses UtcNow and ignores the stored
                // date's Kind.
                if (!expectedDates.TryGetValue(realm, out DateTime result)
                    || DateTime.UtcNow.CompareTo(result) > 0)
                {
                    result = Nearest;
                }

                return result;
            }

            /// <summary>
            /// This is recomputed on every read, so two reads give slightly different values.
            /// </summary>
            public static DateTime Nearest => DateTime.UtcNow.AddDays(1d);
        }

        #endregion // ExpectedDate Specific Classes
    }
}

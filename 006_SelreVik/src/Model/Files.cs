/*
 * Holds a set of files as a mapping from name to size in bytes, with a lazily cached total size
 * and a lazily cached combined hash. Two sets match when their hashes, built under a set of
 * per-file rules, are equal. Both caches are filled on first read and cleared only by Reset, so
 * the contents are expected to be complete before either value is first read.
 */
namespace SelreVik.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using SelreVik.Model.Raw;

    public class Files : Dictionary<string, long>, ICloneable
    {
        #region Private

        private long? size;

        private const string LogActionFormat = "[File][HashCode] {0}: '{1}'";

        #endregion

        #region ICloneable

        /// <summary>
        /// Copies the entries only; the clone starts with empty caches and computes them again on
        /// first use.
        /// </summary>
        public virtual object Clone()
        {
            Files files = new Files();
            foreach (var pair in this)
            {
                files.Add(pair.Key, pair.Value);
            }

            return files;
        }

        #endregion

        public long Size
        {
            get
            {
                // Example: entries of 100 and 250 bytes give 350, which is then cached for later
                // reads.
                if (!this.size.HasValue)
                {
                    long result = 0;
                    foreach (var pair in this)
                    {
                        result += pair.Value;
                    }

                    this.size = result;
                }

                return this.size.Value;
            }
        }

        public void Reset()
        {
            this.Clear();
            // Clearing both caches here lets Size and Match reflect the new contents once the set
            // is filled again.
            this.size = this.hashCode = null;
        }

        public bool IsEmpty => this.Count == 0;


        #region Comparison

        public bool Match(Files files, HashCodeRules hashCodeRules)
        {
            // A null set never matches.
            if (files == null)
            {
                return false;
            }

            // Each side caches its hash from the first rules it is given, so later calls with
            // different rules reuse the earlier value.
            int hashCode = this.HashCode(hashCodeRules);
            int filesHashCode = files.HashCode(hashCodeRules);

            bool result = hashCode == filesHashCode;

            return result;
        }

        private int? hashCode;

        private int HashCode(HashCodeRules hashCodeRules)
        {
            if (!this.hashCode.HasValue)
            {
                // Starts from int.MaxValue and XORs in each counted entry, so entry order does not
                // matter, and an empty set, or one whose files are all excluded, hashes to
                // int.MaxValue.
                int result = int.MaxValue;
                foreach (var pair in this)
                {
                    // The rules indexer returns CountNameAndSize for any name without a rule.
                    switch (hashCodeRules[pair.Key])
                    {
                        case HashCodeRules.Action.CountName:
                            // Only the name counts, so a file whose size changed still matches.
                            result ^= pair.Key.GetHashCode();
                            Trace.WriteLine(string.Format(LogActionFormat, "Count name only", pair.Key));
                            break;
                        case HashCodeRules.Action.CountNameAndSize:
                            // Both name and size count, so a change in size changes the hash.
                            result = result ^ pair.Key.GetHashCode() ^ pair.Value.GetHashCode();
                            break;
                        default:
                            // Exclude and its alias Omit land here and leave the hash unchanged.
                            Trace.WriteLine(string.Format(LogActionFormat, "Skip", pair.Key));
                            break;
                    }
                }

                this.hashCode = result;
            }

            return this.hashCode.Value;
        }

        #endregion
    }
}

/*
 * Maps file names to the rule that decides how each file enters the file-set hash, with a lookup
 * that never throws for unknown names.
 */
namespace SelreVik.Model
{
    using System.Collections.Generic;

    public class HashCodeRules : Dictionary<string, HashCodeRules.Action>
    {
        public enum Action
        {
            CountName,

            CountNameAndSize,

            Exclude,

            /// <summary>
            /// Omit has the same value as Exclude, so the two parse and compare equal.
            /// </summary>
            Omit = Exclude
        }

        /// <summary>
        /// Hides the dictionary indexer: a missing name reads as CountNameAndSize, and the indexer
        /// is read-only, so entries are added through Add.
        /// </summary>
        public new Action this[string key] => this.TryGetValue(key, out var action) ? action : Action.CountNameAndSize;

        public object Clone()
        {
            HashCodeRules hashCodeRules = new HashCodeRules();
            foreach (var item in this)
            {
                hashCodeRules.Add(item.Key, item.Value);
            }

            return hashCodeRules;
        }
    }
}

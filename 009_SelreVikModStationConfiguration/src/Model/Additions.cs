/*
 * Additions keyed by sets of modification names, plus a CompleteSet, with a Clone that copies
 * every key set, value and CompleteSet.
 */
namespace SelreVik.ModStation.Configuration.Model
{
    using System.Collections.Generic;
    public class Additions : Dictionary<HashSet<string>, Addition>
    {
        public HashSet<string> CompleteSet;

        public object Clone()
        {
            Additions result = new Additions()
            {
                CompleteSet = new HashSet<string>(CompleteSet)
            };

            foreach (KeyValuePair<HashSet<string>, Addition> pair in this)
            {
                // HashSet keys are compared by reference, so the clone's lookups need the clone's
                // new key objects, not the original sets.
                result.Add(new HashSet<string>(pair.Key), (Addition)pair.Value.Clone());
            }
            return result;
        }
    }
}

/*
 * One addition: a From and To pair of strings plus the set of modification names it covers, with a
 * copying Clone.
 */
namespace SelreVik.ModStation.Configuration.Model
{
    using System.Collections.Generic;

    public class Addition 
    {
        public HashSet<string> ModificationNames;
        public string From;
        public string To;

        public object Clone()
        {
            // From and To are strings and are shared as they are; the name set is copied, and a
            // null ModificationNames makes the HashSet constructor throw ArgumentNullException.
            return new Addition()
            {
                From = From,
                To = To,
                ModificationNames = new HashSet<string>(ModificationNames)
            };
        }
    }
}

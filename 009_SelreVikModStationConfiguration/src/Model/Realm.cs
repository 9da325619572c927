/*
 * Realm codes: None is null, which Paths and Patches read as the any-realm entry. Names holds the
 * four real codes and leaves None out.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.Configuration.Model
{
    public static class Realm
    {
        public static string None = null;

        public static string RU = "RU";

        public static string EU = "EU";
        
        public static string ASIA = "ASIA";

        public static string NA = "NA";

        public static readonly HashSet<string> Names = new HashSet<string> 
        { 
            RU,
            EU,
            ASIA,
            NA
        };
    }
}

/*
 * Maps realms to a single patch string, with the empty key standing for any realm. Reading a realm
 * falls back to the any-realm entry, and a null realm reads and writes that entry directly.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Patches: ICloneable
    {
        protected Dictionary<string, string> Items = new Dictionary<string, string>();

        public string this[string realm]
        {
            get 
            {
                string result;
                // Example: with entries "" and "RU", realm "EU" gets the "" value and realm "RU"
                // its own; with no "" entry, "EU" gets null.
                if(!Items.TryGetValue(realm ?? AnyRealm, out result))
                {
                    Items.TryGetValue(AnyRealm, out result);
                }

                return result;
            }
            set
            {
                Items[realm ?? AnyRealm] = value;
            }
        }

        public Dictionary<string, string>.KeyCollection Keys
        {
            get { return Items.Keys; }
        }

        public Dictionary<string, string>.ValueCollection Values
        {
            get { return Items.Values; }
        }

        public int Count
        {
            get { return Values.Count; }
        }

        public bool Remove(string realm)
        {
            // Removes only the exact key, with no fallback.
            return Items.Remove(realm ?? string.Empty);
        }
        protected readonly static string AnyRealm = string.Empty;

        public object Clone()
        {
            return new Patches()
            {
                Items = this.Items.ToDictionary(item => item.Key, item => item.Value)
            };
        }
    }
}

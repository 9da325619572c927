/*
 * Maps realms to lists of path strings, keyed like Patches with the empty string for any realm.
 * Add normalizes each path through Factory.Path.Normalize before storing it. Reading falls back
 * from the realm's list to the any-realm list.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelreVik.ModStation.Configuration.Model
{
    using Factory = Dravaza.Factory;

    public class Paths: ICloneable
    {
        public static readonly string AnyRealm = string.Empty; // Any realm

        protected Dictionary<string, List<string>> Items = new Dictionary<string, List<string>>();

        public List<string> this[string realm]
        {
            get 
            {
                // Returns the stored list itself, so changes to it change this object; the result
                // is null when neither the realm nor any realm has a list.
                List<string> result;
                if(!Items.TryGetValue(realm ?? AnyRealm, out result))
                {
                    Items.TryGetValue(AnyRealm, out result);
                }

                return result;
            }
        }

        public Dictionary<string, List<string>>.KeyCollection Keys
        {
            get { return Items.Keys; }
        }

        public Dictionary<string, List<string>>.ValueCollection Values
        {
            get { return Items.Values; }
        }

        /// <summary>
        /// Appends to the realm's own list, which is created on its first path.
        /// </summary>
        public void Add(string realm, string path)
        {
            // Looked up without the indexer's fallback, so a path for "EU" never lands in the
            // any-realm list.
            List<string> list;
            if(!Items.TryGetValue(realm ?? AnyRealm, out list))
            {
                list = new List<string>();
                Items.Add(realm ?? AnyRealm, list);
            }

            list.Add(Factory.Path.Normalize(path));
        }

        public int Count
        {
            // Counts realms that have a list, not paths.
            get { return Values.Count; }
        }

        public bool Remove(string realm)
        {
            return Items.Remove(realm ?? string.Empty);
        }

        public object Clone()
        {
            // Each list is copied, so paths added to the clone or the source stay separate; the
            // strings are shared.
            return new Paths()
            {
                Items = this.Items.ToDictionary(item => item.Key, item => item.Value.ToList())
            };
        }
    }
}

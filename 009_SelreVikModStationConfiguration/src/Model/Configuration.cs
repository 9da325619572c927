/*
 * Holds one versioned configuration tree and answers name-based lookups into it. Every descendant
 * of the root is flattened into a name-keyed dictionary on first use. The set of leaf names is
 * then derived from that dictionary, and both results are cached in fields. Path and Patch find an
 * item by name, then index its Paths or Patches by realm.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Configuration: Item
    {
        public Configuration(string version, Raw.Item.FormKind kind, string name, bool enabled):
            base(kind, name, enabled)
        {
            Version = version;
        }

        public string Version { get; protected set; }

        public Releases Releases { get; set; }

        public Transactions Transactions { get; set; }

        public Additions Additions { get; set; }

        public SelreVik.Model.HashCodeRules HashCodeRules { get; set; }

        public List<string> Path(string realm, string name)
        {
            var item = Find(name);
            // Returns null for an unknown or empty name; otherwise the realm lookup falls back to
            // the item's any-realm entry.
            return item != null ? item.Paths[realm] : null;
        }

        public string Patch(string realm, string name)
        {
            var item = Find(name);
            return item != null ? item.Patches[realm] : null;
        }
        
        protected Dictionary<string, Item> All
        {
            get
            {
                // Built once, on first read, so items added to the tree afterwards are not picked
                // up; the root itself is never entered.
                if(all == null)
                {
                    all = new Dictionary<string, Item>();
                    Build(this, all);
                }

                return all;
            }
        }

        public Item Find(string name)
        {
            Item result = null;
            if(!string.IsNullOrEmpty(name))
            {
                All.TryGetValue(name, out result);
            }

            return result;
        }

        public HashSet<string> Names
        {
            get
            {
                if(names == null)
                {
                    // An item whose Items list is null is not a leaf, so it is left out.
                    var result = All.Values.Where(item => item.IsLeaf).Select(item => item.Name);
                    names = new HashSet<string>(result);
                }

                return names;
            }
        }

        private void Build(Item item, Dictionary<string, Item> result)
        {
            if(item != null && item.Items != null)
            {
                foreach(var entry in item.Items)
                {
                    // Pre-order walk: when two descendants share a name, the one visited later
                    // replaces the earlier one.
                    result[entry.Name] = entry;
                    Build(entry, result);
                }
            }
        }

        private Dictionary<string, Item> all;
        private HashSet<string> names;
    }
}

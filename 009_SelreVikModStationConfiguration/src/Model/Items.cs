/*
 * Ordered children of a configuration item, with three ways to copy a subtree, each recursing into
 * children through the same method. Clone copies everything. Copy() keeps structure, names and
 * trimmed localizations but leaves paths and patches empty. Copy(realm) clones everything and
 * prunes items that have nothing for the realm.
 */
using System;
using System.Collections.Generic;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Items: List<Item>, ICloneable
    {
        public object Clone()
        {
            var result = new Items();

            foreach(var item in this)
            {
                result.Add(new Item(item.Kind, item.Name, item.Enabled)
                {
                    Items = (Items) item.Items.Clone(),
                    Paths = (Paths) item.Paths.Clone(),
                    Patches = (Patches) item.Patches.Clone(),
                    Localization = (Localizations) item.Localization.Clone()
                });
            }

            return result;
        }

        public Items Copy()
        {
            var result = new Items();

            foreach(var item in this)
            {
                result.Add(new Item(item.Kind, item.Name, item.Enabled)
                {
                    Items = item.Items.Copy(),
                    Paths = new Paths(),
                    Patches = new Patches(),
                    Localization = item.Localization.Copy()
                });
            }

            return result;
        }

        public Items Copy(string realm = null)
        {
            var result = new Items();

            foreach(var item in this)
            {
                Item newItem = null;
                try
                {
                    newItem = new Item(item.Kind, item.Name, item.Enabled)
                    {
                        Items = item.Items.Copy(realm),
                        Paths = (Paths) item.Paths.Clone(),
                        Patches = (Patches) item.Patches.Clone(),
                        Localization = (Localizations) item.Localization?.Clone()
                    };
                }
                catch(Exception)
                {
                    // The item's name and realm are logged before the exception is rethrown
                    // unchanged.
                    Dravaza.Logger.Log($"Corrupted mod: '{item?.Name}' Realm: '{realm}'");
                    throw;
                }
                // Children are pruned first, so a branch whose children all drop out stays only if
                // it has its own path. Example: for realm "EU", an item with paths only under "RU"
                // gets null from Paths["EU"] and is dropped unless it kept children.
                if(newItem.Items.Count != 0 || newItem.Paths[realm] != null)
                {
                    result.Add(newItem);
                }
            }

            return result;
        }
    }
}

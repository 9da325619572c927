/*
 * One node of a configuration tree, made of its kind, name, enabled flag, child items, and
 * per-realm paths, patches and localizations. LocalizedName reads the localization for the
 * application's current language.
 */
using Raw = SelreVik.ModStation.Configuration.Model.Raw;
using Factory = Dravaza.Factory;
using Dravaza;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Item
    {
        public Item(Raw.Item.FormKind kind, string name, bool enabled)
        {
            Kind = kind;
            Name = name;
            Enabled = enabled;
        }
        
        public Raw.Item.FormKind Kind { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Only a non-null, empty Items list counts as a leaf; a null list does not.
        /// </summary>
        public bool IsLeaf { get { return Items != null && Items.Count == 0; } }

        public bool Enabled { get; set; }

        public Items Items { get; set; }
        
        public Paths Paths { get; set; }

        public Patches Patches { get; set; }

        public Localizations Localization { get; set; }

        public string LocalizedName 
        {
            get
            {
                string value;
                if(Localization != null)
                {
                    string url, movie, author, description, preview;
                    // Falls back to the localizations' default Name when the current language has
                    // no entry; the value is null when there is no Localization at all.
                    Localization.Select(Dravaza.Application.Language.Name, out value, out url, out movie, out author, out description, out preview);
                } 
                else
                {
                    value = null;
                }

                return value;
            }
        }
    }
}

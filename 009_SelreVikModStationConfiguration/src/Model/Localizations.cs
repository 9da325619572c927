/*
 * Per-language texts of an item keyed by language, with defaults held on the collection itself for
 * when a language has no entry. Select resolves each field on its own. Clone copies everything,
 * while Copy keeps only names and descriptions.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Localizations: Dictionary<string, Localization>
    {
        public string Name  { get; set; }

        public string Url   { get; set; }

        public string Movie { get; set; }

        public string Author { get; set; }

        public string Preview { get; set; }
        
        public void Select(string language, out string name, out string url, out string movie, out string author, out string description, out string preview)
        {
            Localization select = null;
            if(language != null)
            {
                TryGetValue(language, out select);
            }

            // Each field comes from the language entry and falls back to the default when the
            // entry or its field is null; Author always comes from the default. Example: with no
            // "en-EN" entry, name is Name and description is also Name, since there is no default
            // description.
            name        = select?.Name ?? Name;
            url         = select?.Url ?? Url;
            movie       = select?.Movie ?? Movie;
            author      = Author;
            description = select?.Description ?? Name;
            preview     = select?.Preview ?? Preview;
        }

        public object Clone()
        {
            var result = new Localizations()
            {
                Name = Name,
                Url = Url,
                Movie = Movie,
                Author = Author,
                Preview = Preview
            };

            foreach(var localization in this)
            {
                result.Add(localization.Key, localization.Value.Clone());
            }

            return result;
        }

        public Localizations Copy()
        {
            var result = new Localizations()
            {
                Name = Name,
                Url = null,
                Movie = null,
                Author = null,
                Preview = null
            };

            foreach(var localization in this)
            {
                result.Add(localization.Key, localization.Value.Copy());
            }

            return result;
        }
    }
}

/*
 * Converts per-item localization data between raw and model forms and collects it for a whole
 * configuration. The shared Name, Url, Movie, Author and Preview of an item travel alongside a
 * per-language map of Name, Url, Movie, Description and Preview. The configuration-level Generate
 * walks the item tree depth-first, adds one raw entry per item and sorts the list at the end. The
 * public methods return null for null input.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System;
    using System.Collections.Generic;

    using SelreVik.Model;

    public static class Localization
    {
        public static Model.Localizations Generate(Model.Raw.Localizations.Item rawLocalizations)
        {
            Model.Localizations localizations = null;

            if (rawLocalizations != null)
            {
                localizations = new Model.Localizations
                {
                    Name    = rawLocalizations.Name,
                    Url     = rawLocalizations.Url,
                    Movie   = rawLocalizations.Movie,
                    Author  = rawLocalizations.Author,
                    Preview = rawLocalizations.Preview,
                };;

                // The raw Localizations list is enumerated without a null check, so a raw item
                // must carry a list, possibly an empty one. Assignment is by language key, so a
                // language repeated in the raw list is written again under the same key.
                foreach (var rawLocalization in rawLocalizations.Localizations)
                {
                    localizations[rawLocalization.Language] = new Model.Localization
                    {
                        Name        = rawLocalization.Name,
                        Url         = rawLocalization.Url,
                        Movie       = rawLocalization.Movie,
                        Description = rawLocalization.Description,
                        Preview     = rawLocalization.Preview,
                    };
                }
            }

            return localizations;
        }

        public static Model.Raw.Localizations.Item Generate(Model.Localizations localizations)
        {
            Model.Raw.Localizations.Item rawLocalizations = null;

            if (localizations != null)
            {
                rawLocalizations = new Model.Raw.Localizations.Item
                {
                    Name    = localizations.Name,
                    Url     = localizations.Url,
                    Movie   = localizations.Movie,
                    Author  = localizations.Author,
                    Preview = localizations.Preview,
                    Localizations = new List<Model.Raw.Localization>(),
                };

                // Each map entry becomes one raw Localization whose Language is the key. Author
                // has no per-language counterpart, so it is written only at item level.
                foreach (var localization in localizations)
                {
                    var rawLocalization = new Model.Raw.Localization
                    {
                        Language    = localization.Key,
                        Name        = localization.Value.Name,
                        Url         = localization.Value.Url,
                        Movie       = localization.Value.Movie,
                        Preview     = localization.Value.Preview,
                        Description = localization.Value.Description,
                    };

                    rawLocalizations.Localizations.Add(rawLocalization);
                }
            }

            return rawLocalizations;
        }

        public static Model.Raw.Localizations Generate(Model.Configuration configuration)
        {
            Model.Raw.Localizations rawLocalizations = null;
            if (configuration != null)
            {
                rawLocalizations = new Model.Raw.Localizations
                {
                    Version = configuration.Version,
                };

                Generate(configuration.Items, rawLocalizations);
                // Sort runs once, after the whole tree is collected, so the output follows the
                // list's sort order rather than the order of the tree walk.
                rawLocalizations.Sort();
            }

            return rawLocalizations;
        }

        /// <summary>
        /// items must be non-null. The Items factory always returns a collection, including for
        /// child items, so trees it built qualify.
        /// </summary>
        private static void Generate(Model.Items items, Model.Raw.Localizations rawLocalizations)
        {
            foreach (var item in items)
            {
                // An item without localization yields null here, and that null is passed to Add as
                // is.
                var rawLocalization = Generate(item.Localization);

                rawLocalizations.Add(rawLocalization);

                Generate(item.Items, rawLocalizations);
            }
        }
    }
}

/*
 * Supplies the language selector with flag images and its list of languages. The static table maps
 * six culture names to three images each, built from resource URIs. Build hands that table to the
 * image converter only while the converter has none, then gives a view without a model the shared
 * language list, and returns the same view it got.
 */
using System.Collections.Generic;
using Dravaza.Application;
using Dravaza.Control;
using SelreVik.ModStation.Diagnosis.Properties;

namespace SelreVik.ModStation.Diagnosis.Languages
{
    public static class Factory
    {
        /// <summary>
        /// Each entry is built from the normal, highlight and active URIs of one culture.
        /// </summary>
        public static Dictionary<string, List<System.Windows.Media.Imaging.BitmapImage>> LanguageImages = new Dictionary<string, List<System.Windows.Media.Imaging.BitmapImage>>
        {
            { "en-US", ImageItemConverter.Load( Resources.en_US_NormalUri, Resources.en_US_HighlightUri, Resources.en_US_ActiveUri ) },
            { "ru-RU", ImageItemConverter.Load( Resources.ru_RU_NormalUri, Resources.ru_RU_HighlightUri, Resources.ru_RU_ActiveUri ) },
            { "de-DE", ImageItemConverter.Load( Resources.de_DE_NormalUri, Resources.de_DE_HighlightUri, Resources.de_DE_ActiveUri ) },
            { "es-ES", ImageItemConverter.Load( Resources.es_ES_NormalUri, Resources.es_ES_HighlightUri, Resources.es_ES_ActiveUri ) },
            { "fr-FR", ImageItemConverter.Load( Resources.fr_FR_NormalUri, Resources.fr_FR_HighlightUri, Resources.fr_FR_ActiveUri ) },
            { "zh-SG", ImageItemConverter.Load( Resources.zh_SG_NormalUri, Resources.zh_SG_HighlightUri, Resources.zh_SG_ActiveUri ) }
        };

        public static View Build( View view )
        {
            // Only an empty converter table is replaced, so images set there earlier are kept.
            if ( LanguageImageConverter.Images.Count == 0 )
            {
                LanguageImageConverter.Images = LanguageImages;
            }

            // A null view passes through unchanged, and an existing model is never overwritten.
            if ( view != null && view.Model == null )
            {
                view.Model = Language.Languages;
            }

            return view;
        }
    }
}

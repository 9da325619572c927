/*
 * Gives the language selector view its flag images and its list of languages. Build fills the
 * shared LanguageImageConverter.Images only while it is empty, and gives the view
 * Language.Languages as its model only if it has none. LanguageImages maps a culture name to
 * images loaded from three resource URIs.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media.Imaging;
using Dravaza.Application;
using Dravaza.Control;
using SelreVik.ModStation.DarkFlat.Properties;

namespace SelreVik.ModStation.DarkFlat.Languages
{
    public static class Factory
    {
        public static View Build(View view)
        {
            // Images set earlier are left as they are, so repeated Build calls do not replace
            // them. The converter then refers to this same dictionary, since assigning a reference
            // type does not copy it.
            if (LanguageImageConverter.Images.Count == 0)
            {
                LanguageImageConverter.Images = LanguageImages;
            }

            // A null view is returned as null, and a model that is already set is kept.
            if (view != null && view.Model == null)
            {
                view.Model=Language.Languages;
            }
            return view;
        }
        
        /// <summary>
        /// Each key is a culture name such as "en-US". Each value is the List&lt;BitmapImage&gt;
        /// that ImageItemConverter.Load returns for the normal, highlight and active URIs, passed
        /// in that order.
        /// </summary>
        public static Dictionary<string, List<BitmapImage>> LanguageImages =
            new Dictionary<string, List<BitmapImage>>()
            {
                // English
                {
                    "en-US", ImageItemConverter.Load(
                        Resources.en_US_NormalUri,
                        Resources.en_US_HighlightUri,
                        Resources.en_US_ActiveUri)
                },
                // Russian
                {
                    "ru-RU", ImageItemConverter.Load(
                        Resources.ru_RU_NormalUri,
                        Resources.ru_RU_HighlightUri,
                        Resources.ru_RU_ActiveUri)
                },
                // German
                {
                    "de-DE", ImageItemConverter.Load(
                        Resources.de_DE_NormalUri,
                        Resources.de_DE_HighlightUri,
                        Resources.de_DE_ActiveUri)
                },
                // Spanish
                {
                    "es-ES", ImageItemConverter.Load(
                        Resources.es_ES_NormalUri,
                        Resources.es_ES_HighlightUri,
                        Resources.es_ES_ActiveUri)
                },
                // French
                {
                    "fr-FR", ImageItemConverter.Load(
                        Resources.fr_FR_NormalUri,
                        Resources.fr_FR_HighlightUri,
                        Resources.fr_FR_ActiveUri)
                },
                // Chinese
                {
                    "zh-SG", ImageItemConverter.Load(
                        Resources.zh_SG_NormalUri,
                        Resources.zh_SG_HighlightUri,
                        Resources.zh_SG_ActiveUri)
                }
            };
    }
}

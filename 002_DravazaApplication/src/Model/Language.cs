/*
 * Describes one UI language: its IETF tag, a display label, an optional CultureInfo and the
 * ResourceDictionary that holds its localized resources. Nested constant classes give the tag and
 * native-language title for each supported language.
 */
using System.Globalization;
using System.Windows;

namespace Dravaza.Application.Model
{
    public class Language
    {
        /// <summary>
        /// DisplayName comes from the culture registered for the tag, so it follows the system's
        /// culture naming. GetCultureInfoByIetfLanguageTag throws for an unrecognised tag. Only the
        /// other constructor sets Culture, so here it stays null.
        /// </summary>
        public Language(string name, ResourceDictionary resource)
        {
            Name = name;
            DisplayName = CultureInfo.GetCultureInfoByIetfLanguageTag(name).DisplayName;
            Resource = resource;
        }
        /// <summary>
        /// The label is used exactly as given, for example English.Title with English.Name. Culture
        /// is built from the name, and new CultureInfo throws CultureNotFoundException for an
        /// unknown name.
        /// </summary>
        public Language(string name, string displayName, ResourceDictionary resource)
        {
            Name = name;
            DisplayName = displayName;
            Culture = new CultureInfo(name);
            Resource = resource;
        }
        /// <summary>
        /// Gets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        public string Name { get; protected set; }
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>
        /// The display name.
        /// </value>
        public string DisplayName { get; protected set; }
        /// <summary>
        /// Gets the culture.
        /// </summary>
        /// <value>The culture.</value>
        public CultureInfo Culture { get; protected set; }
        /// <summary>
        /// Gets the resource.
        /// </summary>
        /// <value>
        /// The resource.
        /// </value>
        public ResourceDictionary Resource { get; protected set; }
        /// <summary>
        /// Each nested class pairs a tag that either constructor accepts with the language's own
        /// name for itself. That name fits the displayName argument.
        /// </summary>
        public static class Chinese
        {
            public const string Name = "zh-SG";
            public const string Title = "简体中文";
        }
        public static class Deutsch
        {
            public const string Name = "de-DE";
            public const string Title = "Deutsch";
        }
        public static class English
        {
            public const string Name = "en-US";
            public const string Title = "English";
        }

        public static class French
        {
            public const string Name = "fr-FR";
            public const string Title = "Français";
        }
        public static class Russian
        {
            public const string Name = "ru-RU";
            public const string Title = "Русский";
        }
        public static class Spanish
        {
            public const string Name = "es-ES";
            public const string Title = "Español";
        }

    }
}

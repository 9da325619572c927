using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;

namespace Dravaza.Application
{
    /// <summary>
    /// The application's languages and the current one: switching merges its dictionary into the
    /// application's resources and sets the UI culture.
    /// </summary>
    public static class Language
    {
        static string name;
        static List<Model.Language> languages;
        static Model.Language current;

        /// <summary>
        /// Setting the list applies the current name to it.
        /// </summary>
        public static List<Model.Language> Languages
        {
            get { return languages; }
            set
            {
                languages = value;
                Switch(name);
            }
        }

        public static IEnumerable<string> Names => languages?.Select(language => language.Name);

        /// <summary>
        /// With languages, a name none of them has selects the first one.
        /// </summary>
        public static string Name
        {
            get { return name; }
            set
            {
                if (languages != null)
                    Switch(value);
                else if (name != value)
                {
                    name = value;
                    NameChanged?.Invoke(null, name);
                }
            }
        }

        public static string DisplayName => current?.DisplayName;

        /// <summary>
        /// The dictionary the application has merged from uri, else loaded from it.
        /// </summary>
        public static ResourceDictionary Find(string uri)
        {
            return System.Windows.Application.Current.Resources.MergedDictionaries.FirstOrDefault(dictionary => dictionary.Source?.OriginalString == uri)
                ?? new ResourceDictionary { Source = new Uri(uri, UriKind.RelativeOrAbsolute) };
        }

        static void Switch(string value)
        {
            var language = languages?.Find(item => item.Name == value) ?? languages?.FirstOrDefault();

            if (language != null && language != current)
            {
                var dictionaries = System.Windows.Application.Current.Resources.MergedDictionaries;

                if (current != null)
                    dictionaries.Remove(current.Resource);

                current = language;
                name = language.Name;
                dictionaries.Add(language.Resource);

                var culture = language.Culture ?? new CultureInfo(language.Name);
                Thread.CurrentThread.CurrentUICulture = culture;
                CultureInfo.DefaultThreadCurrentUICulture = culture;

                CurrentChanged?.Invoke(null, current);
                NameChanged?.Invoke(null, name);
                DisplayNameChanged?.Invoke(null, DisplayName);
                CultureChanged?.Invoke(null, culture);
            }
        }

        public static event EventHandler<Model.Language> CurrentChanged;
        public static event EventHandler<string> NameChanged;
        public static event EventHandler<string> DisplayNameChanged;
        public static event EventHandler<CultureInfo> CultureChanged;
    }
}

using Dravaza.Application.Model;
using System;
using System.Collections.Generic;

namespace Dravaza.Application.Watcher
{
    /// <summary>
    /// Wraps the static application language as an instance with change events, for binding.
    /// </summary>
    public class Language : ILanguage, IDisposable
    {
        public Language()
        {
            // Subscribing to a static event holds this instance alive until Dispose is called.
            Dravaza.Application.Language.CurrentChanged += OnLanguageChanged;
        }
        public void Dispose()
        {
            Dravaza.Application.Language.CurrentChanged -= OnLanguageChanged;
        }
        /// <summary>
        /// Gets the all of language names.
        /// </summary>
        /// <value>The names.</value>
        public static IEnumerable<string> Names
        {
            get { return Dravaza.Application.Language.Names; }
        }
        /// <summary>
        /// Gets the name of language.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return Dravaza.Application.Language.Name; }
        }
        /// <summary>
        /// Occurs when Name changed.
        /// </summary>
        public event EventHandler<string> NameChanged;
        /// <summary>
        /// Gets the display name.
        /// </summary>
        /// <value>The display name.</value>
        public string DisplayName
        {
            get { return Dravaza.Application.Language.DisplayName; }
        }
        /// <summary>
        /// Occurs when DisplayName changed.
        /// </summary>
        public event EventHandler<string> DisplayNameChanged;
        /// <summary>
        /// Called when [language changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Dravaza.Application.Model.Language"/> instance containing the event data.</param>
        private void OnLanguageChanged(object sender, Dravaza.Application.Model.Language e)
        {
            // Both events fire on every language change, even when a value is unchanged, and they
            // fire in this order.
            NameChanged?.Invoke(this, Name);
            DisplayNameChanged?.Invoke(this, DisplayName);
        }
    }
}

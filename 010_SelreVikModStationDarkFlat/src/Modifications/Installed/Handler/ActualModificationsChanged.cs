/*
 * Keeps an installed view model in step with one client: assigning Model moves subscriptions to
 * the new client's configuration changes, its actual-modifications changes and the language name
 * changes, then rebuilds at once. Each of those events triggers the same rebuild through
 * Factory.Build from the current configuration and actual modifications. When either is null the
 * rebuild only resets the view model.
 */
using SelreVik.ModStation.Configuration.Model;
using SelreVik.ModStation.Engine.Model;
using SelreVik.ModStation.Modification.Model;
using static Dravaza.Application.Language;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.Handler
{
    public class ActualModificationsChanged
    {
        protected Engine.Model.Client model;

        public Engine.Model.Client Model
        {
            get { return model; }
            set
            {
                // The guard stops a second subscription to the same client; the previous client is
                // unsubscribed before the new one is stored.
                if (model != value)
                {
                    Unsubscribe(model);
                    model = value;
                    Subscribe(model);
                    Update();
                }
            }
        }

        protected virtual void Subscribe(Engine.Model.Client model)
        {
            if (model != null)
            {
                model.ConfigurationChanged += OnConfigurationChanged;
                // Actual-modification events are subscribed only when the client already has a
                // Modifications object at this moment.
                if (model.Modifications != null)
                    model.Modifications.ActualChanged += OnActualChanged;
                // The language handler is attached only while a client is set, and removed with it
                // in Unsubscribe.
                NameChanged += OnLanguageChanged;
            }
        }

        protected virtual void Unsubscribe(Engine.Model.Client model)
        {
            if (model != null)
            {
                if (model.Modifications != null)
                    model.Modifications.ActualChanged -= OnActualChanged;
                model.ConfigurationChanged -= OnConfigurationChanged;
                NameChanged -= OnLanguageChanged;
            }
        }

        public ViewModel ViewModel { get; set; }
        protected Configuration.Model.Configuration Configuration => Model?.Configuration;
        protected Modification.Model.Modifications Modifications => Model?.Modifications?.Actual;

        private void OnLanguageChanged(object sender, string e)
        {
            Update();
        }

        private void OnConfigurationChanged(object sender, Configuration.Model.Configuration e)
        {
            Update();
        }

        private void OnActualChanged(object sender, Modification.Model.Modifications e)
        {
            Update();
        }

        /// <summary>
        /// ViewModel must be set before any rebuild whose configuration and modifications are both
        /// present, because Factory.Build calls Reset on it.
        /// </summary>
        protected virtual void Update()
        {
            Factory.Build(ViewModel, Configuration, Modifications);
        }
    }
}

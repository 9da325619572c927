/*
 * Extends the background modifications view model with a text summary of install metrics and the
 * current install state. The constructor fills Metrics from the model's current metrics and
 * subscribes to MetricsChanged, after which each event rebuilds the summary and updates Action.
 */
using System;
using System.Text;
using System.Collections.Generic;

using SelreVik.ModStation.Background;
using SelreVik.ModStation.Background.Modifications;

namespace SelreVik.ModStation.DarkFlat.Modifications.Status
{
    public class ViewModel : Background.Modifications.ViewModel
    {
        public ViewModel(Model model, Background.Model downloadProgress) : base(model, downloadProgress)
        {
            model.MetricsChanged += OnMetricsChanged;

            Metrics = Logger.Generate(model.Metrics);
        }

        protected static class Logger
        {
            /// <summary>
            /// Looks up a localized format pattern by key and places the count into it.
            /// </summary>
            private static string Message(string key, long value)
            {
                return string.Format(Dravaza.Resources.StringFormat.Message(key), value);
            }

            /// <summary>
            /// Appends one message per positive count, in the order Add, Remove, Update, Restore,
            /// Enable, Disable, with no separator between them. Zero and negative counts are left
            /// out, so metrics without a positive count give an empty string.
            /// </summary>
            public static string Generate(Modification.Install.Model metrics)
            {
                var text = new StringBuilder();

                if (metrics.Add > 0)
                    text.AppendFormat(Message("ModStation.Modifications.Metrics.Add.Format", metrics.Add));
                if (metrics.Remove > 0)
                    text.AppendFormat(Message("ModStation.Modifications.Metrics.Remove.Format", metrics.Remove));
                if (metrics.Update > 0)
                    text.AppendFormat(Message("ModStation.Modifications.Metrics.Update.Format", metrics.Update));
                if (metrics.Restore > 0)
                    text.AppendFormat(Message("ModStation.Modifications.Metrics.Restore.Format", metrics.Restore));
                if (metrics.Enable > 0)
                    text.AppendFormat(Message("ModStation.Modifications.Metrics.Enable.Format", metrics.Enable));
                if (metrics.Disable > 0)
                    text.AppendFormat(Message("ModStation.Modifications.Metrics.Disable.Format", metrics.Disable));

                return text.ToString();
            }
        }

        Modification.Install.Model.States action;
        public Modification.Install.Model.States Action
        {
            get { return action; }
            // PropertyChanged is raised only when the state actually changes.
            protected set
            {
                if (action != value)
                {
                    action = value;

                    OnPropertyChanged(nameof(Action));
                }
            }
        }

        private void OnMetricsChanged(object sender, Modification.Install.Model e)
        {
            // Null metrics read as no changes, matching the UpToDate action below.
            Metrics = Logger.Generate(e ?? new Modification.Install.Model());
            Action  = e  != null
                        ? e.State
                        : Modification.Install.Model.States.UpToDate;

            // The Metrics setter raises no notification, so the change is announced here, once
            // both properties are set.
            OnPropertyChanged(nameof(Metrics));
        }

        public string Metrics { get; protected set; }
    }
}

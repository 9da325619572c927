/*
 * Turns a trace-route model into text for the view. State is the localized name of the model's
 * state. Text builds a titled report of the URL, host, mirror, route, information, files and
 * error, and leaves out any empty section. The Model setter moves the StateChanged subscription
 * from the old model to the new one. A state change or a language change runs OnStateChanged,
 * which refreshes every binding and has WPF re-check command availability.
 */
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Windows.Input;
using Host = SelreVik.ModStation.Web.Host;
using TraceRouteModel = SelreVik.ModStation.Background.TraceRoute.Model;

namespace SelreVik.ModStation.Settings.TraceRoute
{
    /// <summary>
    /// Shows the route model's state and what the trace found; both are read again on each state
    /// change, and the Trace button asks again whether it can run.
    /// </summary>
    public class ViewModel : INotifyPropertyChanged
    {
        private TraceRouteModel model;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The texts follow the language too.
        /// </summary>
        public ViewModel()
        {
            // OnStateChanged ignores its state argument, so default is passed when the language
            // changes.
            Dravaza.Application.Language.CurrentChanged += (sender, e) => OnStateChanged(sender, default);
        }

        public TraceRouteModel Model
        {
            get { return model; }
            set
            {
                // Unhooking first means a replaced model no longer refreshes this view; assigning
                // the same model again leaves it subscribed once.
                if (model != null) model.StateChanged -= OnStateChanged;
                model = value;
                if (model != null) model.StateChanged += OnStateChanged;
            }
        }

        /// <summary>
        /// The state name is appended to the key, so a null model gives the key
        /// "Settings.TraceRoute.State." with nothing after the dot.
        /// </summary>
        public string State => Dravaza.Resources.Message("Settings.TraceRoute.State." + model?.State);

        public string Text
        {
            get
            {
                var text = new StringBuilder();
                Append(text, "Settings.TraceRoute.Url", model?.Url);
                Append(text, "Settings.TraceRoute.Host", model?.Host?.HostName);
                // The mirror's host name and its address list come out as two lines under one
                // title.
                Append(text, "Settings.TraceRoute.Mirror", model?.Mirror?.HostName, Host.Addresses.ToString(model?.Mirror?.AddressList));
                Append(text, "Settings.TraceRoute.Route", model?.Route?.Select(address => address.ToString()).ToArray());
                Append(text, "Settings.TraceRoute.Information", model?.Information);
                // The keys are copied to an array; a null model or file map gives an empty array,
                // so the loop is skipped.
                foreach (var url in model?.Files?.Keys.ToArray() ?? new string[0])
                {
                    // Each file gets its own section, with the URL first and then its lines from
                    // ToStrings.
                    Append(text, "Settings.TraceRoute.File", new[] { url }.Concat(model.Files.ToStrings(url)).ToArray());
                }
                Append(text, "Settings.TraceRoute.Error", model?.Error?.Message);
                return text.ToString();
            }
        }

        /// <summary>
        /// A title and its lines; a part with no lines is left out.
        /// </summary>
        private static void Append(StringBuilder text, string title, params string[] lines)
        {
            // This drops null and empty lines. A null Url arrives as {null} and ends up empty. A
            // null Route array stays null, so the check below (null > 0) is false.
            lines = lines?.Where(line => !string.IsNullOrEmpty(line)).ToArray();
            if (lines?.Length > 0)
            {
                // Each line is indented four spaces under the localized title and its colon.
                text.AppendLine(Dravaza.Resources.Message(title) + ":");
                foreach (var line in lines)
                {
                    text.AppendLine("    " + line);
                }
            }
        }

        private void OnStateChanged(object sender, TraceRouteModel.States e)
        {
            // An empty property name makes WPF re-read every property of this view model.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
            // This makes WPF call CanExecute again, so Tracer's OnCanTrace re-enables Trace once
            // the state leaves Tracing.
            CommandManager.InvalidateRequerySuggested();
        }
    }
}

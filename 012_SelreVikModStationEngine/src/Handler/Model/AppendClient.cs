/*
 * Window handler for two commands that fill the Model client list. Auto-detection resets the
 * detector, then feeds each detected path to Client.Add. Manual append shows a folder browser and
 * passes the chosen folder to Client.Add. The folder browser opens at the last folder chosen,
 * which is kept in a static field shared by every instance.
 */
namespace SelreVik.ModStation.Engine.Handler.Model
{
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using SelreVik.ModStation.Engine.Factory.Model;

    public class AppendClient: Dravaza.Application.Handler.WindowHandler
    {
        public AppendClient()
        {
            this.Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.AutoDetectClientsCommand, this.OnAutoDetectClients),
                new CommandBinding(Commands.AppendClientCommand, this.OnAppendClient)
            };
        }

        public override void Dispose()
        {
            this.Model = null;
            base.Dispose();
        }

        public SelreVik.ModStation.Engine.Model.Clients Model { get; set; }

        private void OnAutoDetectClients(object sender, ExecutedRoutedEventArgs e)
        {
            // Reset runs before Paths is read, so the enumeration reflects a fresh detection
            // rather than an earlier result.
            Dravaza.SelreVik.Reset();
            foreach (var path in Dravaza.SelreVik.Paths)
            {
                Client.Add(this.Model, path, false);
            }
        }

        private void OnAppendClient(object sender, ExecutedRoutedEventArgs e)
        {
            using (var dialog = new System.Windows.Forms.FolderBrowserDialog())
            {
                dialog.ShowNewFolderButton = false;
                dialog.Description = Message("ModStation.Client.Append.Title.Message");
                dialog.SelectedPath = PreviousPath;
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // A null result from Client.Add is treated as no client being found in the
                    // folder, and the user is told so.
                    if (Client.Add(this.Model, dialog.SelectedPath) == null)
                    {
                        MessageBox.Show(Format("ModStation.Client.Error.NoClient.Format", dialog.SelectedPath), Message("ModStation.Client.Append.Title.Message"));
                    }
                }
                PreviousPath = dialog.SelectedPath;
            }
        }

        public static string Message(string key)
        {
            return Dravaza.Resources.Message(key);
        }

        public static string Format(string key, object parameter1)
        {
            var template = Message(key);
            // A key without a template yields null rather than an exception from string.Format.
            return template == null ? null : string.Format(template, parameter1);
        }

        /// <summary>
        /// Static, so the remembered folder is shared across handler instances and starts empty.
        /// </summary>
        static private string PreviousPath = string.Empty;
    }
}

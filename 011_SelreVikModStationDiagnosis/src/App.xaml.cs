namespace SelreVik.ModStation.Diagnosis
{
    using System;
    using System.Linq;
    using Dravaza.Application;
    using System.Windows;
    using SelreVik.ModStation.Diagnosis.MainWindow;

    public partial class App
    {
        private void AppStartup(object sender, StartupEventArgs e)
        {
            // Initialize; a second copy stops here.
            if (!Initialize())
                return;
            // Start
            var window = Diagnosis.MainWindow.Factory.View(Storage.Deserialize());
            // The window is shown before the first command-line argument is processed.
            // FirstOrDefault passes null when there are no arguments.
            window.Show();
            Settings.Commands.Argument.Process(e.Args.FirstOrDefault());
        }
        /// <summary>
        /// State is saved before Uninitialize, while the application is still initialized; a copy
        /// that ended at the start has none to save.
        /// </summary>
        private void AppExit(object sender, ExitEventArgs e)
        {
            // State
            if (Context.View != null)
                Storage.Serialize(Context.View.Model);
            // Uninitialize
            Uninitialize();
        }

        /// <summary>
        /// False when another copy is running: it is switched to and this one shuts down.
        /// </summary>
        private bool Initialize()
        {
            // Localization
            Language.Languages = new System.Collections.Generic.List<Dravaza.Application.Model.Language>()
            {
                new Dravaza.Application.Model.Language("en-US", "English", Language.Find("/Resources/lang.en-US.xaml")),
                new Dravaza.Application.Model.Language("ru-RU", "Русский", new ResourceDictionary { Source = new System.Uri("/Resources/lang.ru-RU.xaml", UriKind.Relative) })
            };
            // Configuration
            SelreVik.ModStation.Web.Host.Initialize(null, Diagnosis.Properties.Resources.ConfigurationUrl, null);

            // Dravaza.Application
            Dravaza.Application.Current.Initialize(Dravaza.ModStation.Data.Id, Factory.AssemblyInfo(), Dravaza.ModStation.Data.Path);
            // Raw configuration storage uses the same data path as the application.
            SelreVik.ModStation.Configuration.Storage.Raw.Storage.Path = Dravaza.ModStation.Data.Path;

            // Dravaza.Logger
            Dravaza.Logger.Log($"Start: { Dravaza.Application.Current.AssemblyInfo.Assembly.Location }");
            Dravaza.Logger.Log($"Id: { Dravaza.Application.Current.Id.ToString().ToUpper(null) }");


            // Single instance
            System.Diagnostics.Process process = null;
            // This check runs after logging, so a second copy still logs its start before it
            // switches to the running copy and shuts down.
            if (Dravaza.Application.Process.IsRunning(out process))
            {
                Dravaza.Application.Process.SwitchTo(process);
                Dravaza.Logger.Log($"The Apllication is already running. Shutdown");
                System.Windows.Application.Current?.Shutdown();
                return false;
            }

            return true;
        }
        /// <summary>
        /// RunOnClose is started last, after Close is logged.
        /// </summary>
        private void Uninitialize()
        {
            // Dravaza.Application
            Dravaza.Application.Current.Uninitialize();

            // Dravaza.Logger
            Dravaza.Logger.Log($"Close");

            // Process
            Dravaza.Application.Process.Run(Dravaza.Application.Current.RunOnClose);
        }
    }
}

namespace SelreVik.ModStation
{
    using System;
    using System.Windows;
    using Dravaza.Application;

    public partial class App
    {
        /// <summary>
        /// The root index address, the same as the Diagnosis program's ConfigurationUrl.
        /// </summary>
        public const string ConfigurationUrl = "../configuration/Dravaza.ModStation.xml";

        private void AppStartup(object sender, StartupEventArgs e)
        {
            // Localization, before the settings are read: their Language attribute switches the language.
            Language.Languages = new System.Collections.Generic.List<Dravaza.Application.Model.Language>()
            {
                new Dravaza.Application.Model.Language("en-US", "English", Language.Find("/Resources/lang.en-US.xaml")),
                new Dravaza.Application.Model.Language("ru-RU", "Русский", Language.Find("/Resources/lang.ru-RU.xaml"))
            };
            // Configuration: a cache address and /VERSION:x from the command line
            Factory.Parse(e.Args, out var cacheUrl, out var preferredVersion);
            SelreVik.ModStation.Web.Host.Initialize(cacheUrl, ConfigurationUrl, preferredVersion);

            // Dravaza.Application
            Dravaza.Application.Current.Initialize(Dravaza.ModStation.Data.Id, Factory.AssemblyInfo(), Dravaza.ModStation.Data.Path);
            SelreVik.ModStation.Configuration.Storage.Raw.Storage.Path = Dravaza.ModStation.Data.Path;

            // Dravaza.Logger
            Dravaza.Logger.Log($"Start: { Dravaza.Application.Current.AssemblyInfo.Assembly.Location }");
            Dravaza.Logger.Log($"Id: { Dravaza.Application.Current.Id.ToString().ToUpper(null) }");

            // Single instance: switch to the running copy and end without going on.
            System.Diagnostics.Process process = null;
            if (Dravaza.Application.Process.IsRunning(out process))
            {
                Dravaza.Application.Process.SwitchTo(process);
                Dravaza.Logger.Log($"The Apllication is already running. Shutdown");
                Shutdown();
                return;
            }

            // Start
            DarkFlat.Context.View = new DarkFlat.View(Factory.Model(Storage.Deserialize()));
            DarkFlat.Context.View.Show();
        }

        /// <summary>
        /// The settings are saved before Uninitialize; a copy that ended at the start has none to save.
        /// </summary>
        private void AppExit(object sender, ExitEventArgs e)
        {
            // State
            if (DarkFlat.Context.View != null)
            {
                Storage.Serialize(Factory.Model(DarkFlat.Context.View.Model));
            }

            // Dravaza.Application
            Dravaza.Application.Current.Uninitialize();

            // Dravaza.Logger
            Dravaza.Logger.Log($"Close");

            // Process
            Dravaza.Application.Process.Run(Dravaza.Application.Current.RunOnClose);
        }
    }
}

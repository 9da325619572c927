/*
 * Root view: its constructor builds every area view from a Model, Show then attaches handlers and
 * starts the window, and Model rebuilds the saveable state on each read.
 */
namespace SelreVik.ModStation.DarkFlat
{
    public class View
    {
        public Handler Handler;

        public View(Model model)
        {
            Clients = SelreVik.ModStation.DarkFlat.Clients.Factory.View(model.Clients);

            Application = DarkFlat.Application.Factory.View();
            Configurations = DarkFlat.Configurations.Factory.View();
            Modifications = DarkFlat.Modifications.Factory.View();

            // Clients must be built first, since the settings view is made from its model.
            Settings = DarkFlat.Settings.Factory.View(Clients.Model);
            Dravaza.Application.Current.MainWindow.Window = MainWindow = DarkFlat.MainWindow.Factory.View(model.MainWindow);
        }

        /// <summary>
        /// Returns a new Model on each read, regenerating the client list from the current clients
        /// view.
        /// </summary>
        public Model Model => new Model
        {
            MainWindow = MainWindow.Model,

            Clients = Engine.Factory.Model.Clients.Generate(Clients.Model),
        };

        public Clients.View Clients { get; set; }

        public Application.View Application { get; set; }
        public Configurations.View Configurations { get; set; }
        public Modifications.View Modifications { get; set; }
        public Settings.View Settings { get; set; }

        public MainWindow.View MainWindow { get; set; }

        public void Show()
        {
            // Handlers are created only here, after every child view exists, since Handler reaches
            // into them.
            Handler = new Handler(this);
            MainWindow.Show();

            Application.State = Background.Application.Model.States.Welcome;

            ModStation.Settings.Commands.Initialize();
        }
    }
}

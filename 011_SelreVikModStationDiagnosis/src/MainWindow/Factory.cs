/*
 * Prepares the main window model and builds its view. Build fills gaps in a possibly loaded model
 * with defaults. View creates the settings pages first, then the main view, registers it in
 * Context, wires the language list and menu, makes it the application's main window, and only
 * afterwards installs the handlers.
 */
using SelreVik.ModStation.Diagnosis.Properties;

namespace SelreVik.ModStation.Diagnosis.MainWindow
{
    public static class Factory
    {
        /// <summary>
        /// Passed to the window model created when the model has none.
        /// </summary>
        public const double DefaultSizeFactor = 0.6;

        public static Model Build( Model model )
        {
            if ( model == null )
            {
                model = new Model();
            }

            if ( model.Window == null )
            {
                model.Window = new Dravaza.Application.Model.Window( DefaultSizeFactor );
            }

            return model;
        }

        public static View View( Model model )
        {
            // These settings views are created and stored in their contexts before the menu is
            // built.
            Settings.Information.Context.View = Settings.Information.Factory.View( null );
            Settings.TraceRoute.Context.View  = Settings.TraceRoute.Factory.View();

            var view = new View()
            {
                Model = model
            };

            Context.View = view;

            Languages.Factory.Build( view.Languages );
            Settings.Menu.Context.View = Settings.Menu.Factory.Build( view.Menu, view );

            Dravaza.Application.Current.MainWindow.Window = view;

            // The log report of the Information page, and the message box telling whether it was sent.
            Dravaza.CAT.Context.Handler = Dravaza.CAT.Factory.Context.Handler();
            SelreVik.ModStation.CAT.Context.Handler = SelreVik.ModStation.CAT.Factory.Context.Handler();

            // Handlers are set only after the views and the main window exist.
            Settings.TraceRoute.Context.View.Handler = Settings.TraceRoute.Factory.Handler();
            Settings.Menu.Context.View.Handler       = Settings.Menu.Factory.Handler();

            return view;
        }
    }
}

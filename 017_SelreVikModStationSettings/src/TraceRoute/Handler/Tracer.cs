using System.Collections.Generic;
using System.Windows.Input;
using Dravaza.Application.Handler;
using States = SelreVik.ModStation.Background.TraceRoute.Model.States;

namespace SelreVik.ModStation.Settings.TraceRoute.Handler
{
    /// <summary>
    /// Starts a trace of the view's model; a trace that is running is not started again.
    /// </summary>
    public class Tracer : WindowHandler
    {
        public Tracer()
        {
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Commands.Trace, OnTrace, OnCanTrace)
            };
        }

        private void OnCanTrace(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = Context.View.Model.State != States.Tracing;
        }

        private void OnTrace(object sender, ExecutedRoutedEventArgs e)
        {
            Background.TraceRoute.Storage.Trace(Context.View.Model);
        }
    }
}

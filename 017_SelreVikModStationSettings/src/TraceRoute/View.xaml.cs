/*
 * A WPF control for a trace-route model. Setting Model replaces DataContext with a new ViewModel
 * wrapping it, and reading Model returns it from there.
 */
using System.Windows.Controls;
using TraceRouteModel = SelreVik.ModStation.Background.TraceRoute.Model;

namespace SelreVik.ModStation.Settings.TraceRoute
{
    public partial class View : UserControl
    {
        public Handlers Handler;

        public View()
        {
            InitializeComponent();
        }

        public TraceRouteModel Model { get => (DataContext as ViewModel)?.Model; set { DataContext = new ViewModel { Model = value }; } }
    }
}

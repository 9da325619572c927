/*
 * A WPF control for the Information page; setting Model replaces DataContext with a new ViewModel
 * holding the given clients.
 */
using System.Windows.Controls;

namespace SelreVik.ModStation.Settings.Information
{
    public partial class View : UserControl
    {
        public View()
        {
            InitializeComponent();
        }

        public Engine.Model.Clients Model { get => (DataContext as ViewModel)?.Clients; set { DataContext = new ViewModel { Clients = value }; } }
    }
}

using System.Windows.Controls;

namespace SelreVik.ModStation.Settings.Information
{
    public partial class View : UserControl
    {
        private Engine.Model.Clients model;

        public View()
        {
            InitializeComponent();
        }

        public Engine.Model.Clients Model { get => model; set { model = value; DataContext = new ViewModel { Clients = value }; } }
    }
}

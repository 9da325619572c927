using System.Linq;
using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Menu
{
    /// <summary>
    /// The main menu: the items of the current menu state, each selecting its page, and Diagnosis.
    /// </summary>
    public partial class View : UserControl
    {
        private ViewModel viewModel;

        public View()
        {
            this.InitializeComponent();
        }

        public Handlers Handler;

        public ViewModel ViewModel
        {
            get
            {
                return this.viewModel;
            }
            set
            {
                this.DataContext = this.viewModel = value;
            }
        }

        public Item.Model Clients => this.Find(Normal.Clients);

        public Item.Model Modifications => this.Find(Normal.Modifications);

        public Item.Model Settings => this.Find(Normal.Settings);

        /// <summary>
        /// The items are those of the Normal menu, whichever menu is shown.
        /// </summary>
        private Item.Model Find(string name)
        {
            return this.ViewModel?.Normal?.FirstOrDefault(item => item.Name == name);
        }
    }
}

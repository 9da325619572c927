using System.Windows.Controls;
using Dravaza.Control;

namespace SelreVik.ModStation.Settings.Menu
{
    public partial class View : UserControl
    {
        public Handlers Handler;

        /// <summary>
        /// The view whose Context shows the chosen page; set by Factory.Build.
        /// </summary>
        public IView Owner;

        public View()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Names other than the items' leave the page as it is.
        /// </summary>
        public void Select(string name)
        {
            switch (name)
            {
                case Factory.Information: Owner.Context = Information.Context.View; break;
                case Factory.TraceRoute: Owner.Context = TraceRoute.Context.View; break;
            }
        }
    }
}

/*
 * Exposes a bindable Command dependency property on this user control. It is registered once in
 * the static constructor and read or written through the Command wrapper.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dravaza.Control;

namespace SelreVik.ModStation.DarkFlat.Connection.Failed
{
    public partial class View : UserControl
    {

        public const ICommand DefaultCommand = null;


        public static readonly DependencyProperty CommandProperty;


        static View()
        {
            // The null passed here is the property's default, so an unset Command reads back as
            // null.
            FrameworkPropertyMetadata metadata = new FrameworkPropertyMetadata(null);
            View.CommandProperty =
                DependencyProperty.Register("Command", typeof(ICommand), typeof(View), metadata);
        }


        public View()
        {
            this.InitializeComponent();
        }


        public ICommand Command
        {
            get
            {
                return (ICommand)this.GetValue(CommandProperty);
            }
            set
            {
                this.SetValue(CommandProperty, value);
            }
        }
    }
}

/*
 * Context shows one element in the ViewHolder panel, clearing whatever the panel held first, and
 * the getter reports the panel's first child.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Dravaza.Control;
using SelreVik;

namespace SelreVik.ModStation.DarkFlat.Settings
{
    public partial class View : UserControl, IView
    {

        public View()
        {
            this.InitializeComponent();
        }


        public UIElement Context
        {
            get
            {
                // An empty holder yields null rather than throwing on index zero.
                if (this.ViewHolder.Children.Count <= 0)
                {
                    return null;
                }


                return this.ViewHolder.Children[0];
            }
            set
            {
                this.ViewHolder.Children.Clear();
                if (value != null)
                {
                    this.ViewHolder.Children.Add(value);
                }


                // Asks WPF to re-evaluate every command's CanExecute state, since swapping the
                // hosted element can change which commands apply.
                CommandManager.InvalidateRequerySuggested();
            }
        }
    }
}

/*
 * Hosts the main window: assigning Model builds a window view model from Model.Window through
 * Generate then Build as the DataContext, Context swaps the single child of ViewHolder, and
 * closing stores the restore bounds before running the Close command.
 */
namespace SelreVik.ModStation.Diagnosis.MainWindow
{
    using System;
    using System.Windows;
    using System.Windows.Input;
    using System.ComponentModel;
    using Dravaza.Control;
    using Dravaza.Application.ViewModel;

    public partial class View : IView
    {
        /// <summary>
        /// Assigning null over an existing model throws, because the setter reads value.Window.
        /// </summary>
        private Model model;
        private Dravaza.Application.ViewModel.Window viewModel;
        //********************************************************************************************;
        public View()
        {
            InitializeComponent();
        }
        //********************************************************************************************;
        public Model Model { get => model; set { if (model != value) { model = value; ViewModel = Dravaza.Application.Factory.ViewModel.Window.Generate(value.Window); } } }
        //********************************************************************************************;
        public Dravaza.Application.ViewModel.Window ViewModel { get => viewModel; protected set { DataContext = viewModel = Dravaza.Application.Factory.ViewModel.Window.Build(value); } }
        //********************************************************************************************;
        public UIElement Context { get { return ViewHolder.Children.Count <= 0 ? null : ViewHolder.Children[0]; } set { ViewHolder.Children.Clear(); if (value != null) ViewHolder.Children.Add(value); CommandManager.InvalidateRequerySuggested(); } }
        //********************************************************************************************;
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Makes WPF re-evaluate CanExecute of bound commands once shown, as the Context setter
            // does after swapping content.
            CommandManager.InvalidateRequerySuggested();
        }
        //********************************************************************************************;
        private void OnClosing(object sender, CancelEventArgs e)
        {
            // A window that never loaded saves no bounds and runs no Close command.
            if (IsLoaded)
            {
                // RestoreBounds keeps the normal-state rectangle even while maximized or
                // minimized.
                Model.Window.RestoreBounds = RestoreBounds;
                ApplicationCommands.Close.Execute(null, this);
            }
        }
    }
}

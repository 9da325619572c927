/*
 * Binds a language list to this view: assigning a different Model runs it through Generate, and
 * the ViewModel setter passes that result to Build and makes the outcome the DataContext.
 */
namespace SelreVik.ModStation.Diagnosis.Languages
{
    using System.Collections.Generic;
    using Dravaza.Application.ViewModel;

    public partial class View
    {
        /// <summary>
        /// Compared by reference in the Model setter, so reassigning the same sequence, even with
        /// changed contents, does not rebuild the view model.
        /// </summary>
        private IEnumerable<Dravaza.Application.Model.Language> model;
        /// <summary>
        /// The list Build returns, active language first, is kept and becomes the DataContext.
        /// </summary>
        private Dravaza.Application.ViewModel.Languages viewModel;
        //********************************************************************************************;
        public View()
        {
            InitializeComponent();
        }
        //********************************************************************************************;
        public IEnumerable<Dravaza.Application.Model.Language> Model { get => model; set { if (model != value) { model = value; ViewModel = Dravaza.Application.Factory.ViewModel.Languages.Generate(value); } } }
        //********************************************************************************************;
        public Dravaza.Application.ViewModel.Languages ViewModel { get => viewModel; protected set { DataContext = viewModel = Dravaza.Application.Factory.ViewModel.Languages.Build(value); } }
    }
}

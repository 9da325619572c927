/*
 * Builds the window view model from a model and the assembly info held by Current.
 */
namespace Dravaza.Application.Factory.ViewModel
{
    using Model = Dravaza.Application.Model;
    using ViewModel = Dravaza.Application.ViewModel;

    public static class Window
    {
        /// <summary>
        /// A null or omitted model yields null instead of a view model.
        /// </summary>
        public static ViewModel.Window Generate(Model.Window model = null) => model != null ? new ViewModel.Window(model, Current.AssemblyInfo) : null;

        public static ViewModel.Window Build(ViewModel.Window viewModel) => viewModel;
    }
}

/*
 * Wraps language models in view models and orders them so that active languages come first.
 */
namespace Dravaza.Application.Factory.ViewModel
{
    using System.Collections.Generic;
    using System.Linq;

    using Model = Dravaza.Application.Model;
    using ViewModel = Dravaza.Application.ViewModel;

    public static class Languages
    {
        public static ViewModel.Language Generate(Model.Language model) => new(model);

        /// <summary>
        /// A null sequence passes null to the Languages constructor, not an empty list.
        /// </summary>
        public static ViewModel.Languages Generate(IEnumerable<Model.Language> model) => new ViewModel.Languages(model?.Select(x => new ViewModel.Language(x)));

        public static ViewModel.Languages Build(ViewModel.Languages viewModel)
        {
            var sorted = new List<ViewModel.Language>();
            foreach (var i in viewModel)
            {
                // Inserting at the front reverses active entries among themselves: [A, B active, C
                // active] becomes [C, B, A].
                if (i.IsActive) sorted.Insert(0, i);
                else sorted.Add(i);
            }
            return new ViewModel.Languages(sorted);
        }
    }
}

using Dravaza.Control.ViewModel;

namespace SelreVik.ModStation.DarkFlat.Group
{
    using Model = SelreVik.ModStation.Modification.Model.Group;

    /// <summary>
    /// Presents a modification group as an image item with an extra Hint text. PropertyChanged is
    /// raised only when the text differs, so bindings refresh only on real changes.
    /// </summary>
    public class ViewModel : ImageItem<Model>
    {
        private string hint;

        public ViewModel(Model model) : base(model)
        {
        }

        public string Hint
        {
            get
            {
                return hint;
            }
            set
            {
                if (hint != value)
                {
                    hint = value;
                    OnPropertyChanged(nameof(Hint));
                }
            }
        }
    }
}

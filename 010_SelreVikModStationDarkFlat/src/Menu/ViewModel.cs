/*
 * Shows one of three menu models (Empty, Normal or Downloading), chosen by State, as an observable
 * list of item view models. Swapping the model disposes and removes the old item view models. It
 * then builds new ones from the new model and listens for its active-item changes. Each
 * active-item change recomputes separator visibility and announces ActiveName.
 */
using System.Windows;
using System.Linq;
using System.Collections.ObjectModel;

namespace SelreVik.ModStation.DarkFlat.Menu
{
    public class ViewModel : ObservableCollection<Item.ViewModel>
    {
        private Model model;
        private States state;

        public Model Model
        {
            get
            {
                return model;
            }
            set
            {
                if (model != value)
                {
                    // The old view models are disposed and cleared before the new model's items
                    // are added, so the list is not mixed across models.
                    Unsubscribe(model);
                    model = value;
                    Subscribe(model);
                }
            }
        }

        private void Subscribe(Model model)
        {
            if (model != null)
            {
                foreach (var item in model)
                {
                    Add(Item.Factory.ViewModel(item));
                }
                model.ActiveChanged += OnActiveChanged;
                UpdateSeparatorVisibility();
            }
        }

        private void Unsubscribe(Model model)
        {
            if (model != null)
            {
                model.ActiveChanged -= OnActiveChanged;
                foreach (var viewModel in this)
                {
                    viewModel.Dispose();
                }
                ClearItems();
            }
        }

        /// <summary>
        /// State copies whichever model is set here when it changes. Reassigning one of these later
        /// has no effect until State changes again.
        /// </summary>
        public Model Empty { get; set; }
        public Model Normal { get; set; }
        public Model Downloading { get; set; }

        public string ActiveName
        {
            get
            {
                string name = null;

                // Null when there is no model or no active item.
                return name = (model?.Active?.Name);
            }
        }

        public States State
        {
            get
            {
                return state;
            }
            set
            {
                if (state != value)
                {
                    state = value;
                    // Unknown or any other value clears the model, which empties the list.
                    switch (value)
                    {
                        case States.Empty: Model = Empty; break;
                        case States.Normal: Model = Normal; break;
                        case States.Downloading: Model = Downloading; break;
                        default: Model = null; break;
                    }
                    OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(State)));
                }
            }
        }

        private void OnActiveChanged(object sender, Item.Model e)
        {
            UpdateSeparatorVisibility();
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(ActiveName)));
        }

        /// <summary>
        /// The first item never shows a separator, and neither does an active item or the item
        /// right after it. Example with A, B (active), C, D: A is hidden; B is hidden and sets the
        /// flag; C is hidden and clears the flag; D is visible.
        /// </summary>
        private void UpdateSeparatorVisibility()
        {
            Item.ViewModel first = null;

            first = this.FirstOrDefault();

            if (first != null)
            {
                first.SeparatorVisibility = Visibility.Hidden;
            }

            // The flag starts true when the first item is active, so the second item's separator
            // is hidden too.
            bool separatorVisibility = first?.IsActive ?? false;
            Item.ViewModel item = null;

            for (int index = 1; index < Count; index++)
            {
                item = this[index];

                if (separatorVisibility)
                {
                    item.SeparatorVisibility = Visibility.Hidden;
                    separatorVisibility = false;
                }
                else if (item.IsActive)
                {
                    item.SeparatorVisibility = Visibility.Hidden;
                    separatorVisibility = true;
                }
                else
                {
                    item.SeparatorVisibility = Visibility.Visible;
                }
            }
        }

        /// <summary>
        /// Unknown is the default value of the field, so the first assignment of any other state
        /// switches the model.
        /// </summary>
        public enum States
        {
            Unknown,

            Empty,
            Normal,
            Downloading
        }
    }
}

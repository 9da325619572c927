using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using IComparable = System.IComparable;
using CommandManager = System.Windows.Input.CommandManager;
using ICommand = System.Windows.Input.ICommand;

namespace Dravaza.Application.ViewModel
{
    /// <summary>
    /// At most one item is expected to be active; Selected returns the first active one.
    /// </summary>
    public class Languages : ObservableCollection<Language>
    {
        private bool isExpanded;
        public Languages(IEnumerable<Language> collection) : base(collection)
        {
        }
        /// <summary>
        /// Gets the selected.
        /// </summary>
        /// <value>
        /// The selected.
        /// </value>
        public Language Selected
        {
            // This is a linear scan on every read, and it returns null when no language is active.
            get
            {
                foreach (var item in this)
                {
                    if (item.IsActive)
                    {
                        return item;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// Raising event Selected changed.
        /// </summary>
        public void OnSelectedChanged()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Selected"));
        }

        /// <summary>
        /// Gets a value indicating whether this instance is expandable.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is expandable; otherwise, <c>false</c>.
        /// </value>
        public bool IsExpandable
        {
            get { return true; }
        }
        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                // Change notification is raised only on an actual change.
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }
    }
}

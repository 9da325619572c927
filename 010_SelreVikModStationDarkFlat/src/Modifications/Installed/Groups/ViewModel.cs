/*
 * Root collection of group rows plus the totals and the unidentified and modified file lists that
 * Factory.Build fills. It tracks an expanded flag with change notification, and Reset empties
 * groups, totals and both file lists in one call.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using File = SelreVik.ModStation.DarkFlat.Modifications.Installed.File;
using Files = SelreVik.ModStation.DarkFlat.Modifications.Installed.Files;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.Groups
{
    public class ViewModel : ObservableCollection<Group.ViewModel>
    {
        private bool isExpanded;

        public long TotalCount { get; set; }

        public long TotalSize { get; set; }

        public Files.ViewModel UnidentifiedFiles { get; protected set; } = new Files.ViewModel();

        public Files.ViewModel ModifiedFiles { get; protected set; } = new Files.ViewModel();

        /// <summary>
        /// The tree can expand only when at least one modification was counted.
        /// </summary>
        public bool IsExpandable => TotalCount > 0;

        public bool IsExpanded
        {
            get { return isExpanded; }
            set
            {
                if (isExpanded != value)
                {
                    isExpanded = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("IsExpanded"));
                }
            }
        }

        /// <summary>
        /// Total is not part of this type, so it keeps its text until Factory.Build sets it again.
        /// </summary>
        public void Reset()
        {
            TotalCount = TotalSize = 0;
            Clear();
            UnidentifiedFiles.Clear();
            ModifiedFiles.Clear();
        }
    }
}

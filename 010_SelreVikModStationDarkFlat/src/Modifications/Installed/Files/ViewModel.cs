/*
 * Observable list of file rows whose Visible property is Collapsed while empty, with a
 * PropertyChanged notification for Visible raised only when the list moves between empty and
 * non-empty.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using File = SelreVik.ModStation.DarkFlat.Modifications.Installed.File;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.Files
{
    public class ViewModel : ObservableCollection<File.ViewModel>
    {
        public Visibility Visible => Count > 0 ? Visibility.Visible : Visibility.Collapsed;

        public void Add(string name, long actualSize)
        {
            // Files without an expected size are stored with expected 0, which File.ViewModel
            // shows as actual size only.
            Add(name, 0, actualSize);
        }

        public void Add(string name, long expectedSize, long actualSize)
        {
            // Only the first added file changes visibility, so later additions raise no Visible
            // notification.
            var wasEmpty = Count == 0;
            var file = new File.ViewModel(name, new File.Size.ViewModel(expectedSize, actualSize));
            base.Add(file);
            if (wasEmpty)
                NotifyVisibleChanged();
        }

        protected override void ClearItems()
        {
            // Here the flag holds whether the list had items, so clearing an already empty list
            // raises no notification.
            var empty = Count > 0;
            base.ClearItems();
            if (empty)
                NotifyVisibleChanged();
        }

        protected void NotifyVisibleChanged()
        {
            OnPropertyChanged(new PropertyChangedEventArgs("Visible"));
        }
    }
}

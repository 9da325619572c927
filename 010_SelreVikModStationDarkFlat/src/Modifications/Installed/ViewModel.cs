/*
 * Root view model of the installed modifications, which owns its change handler and a total text
 * with change notification.
 */
using System.ComponentModel;
using SelreVik.ModStation.Engine.Model;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed
{
    public class ViewModel : Groups.ViewModel
    {
        protected string total;

        public ViewModel()
        {
            // The handler points back at this instance, so rebuilds triggered by client events
            // fill this view model.
            ActualModificationsChanged = new Handler.ActualModificationsChanged {ViewModel = this};
        }

        public Handler.ActualModificationsChanged ActualModificationsChanged { get; protected set; }

        public string Total
        {
            get { return total; }
            set
            {
                if (total != value)
                {
                    total = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Total"));
                    // IsExpandable is raised with Total because Factory.Build sets Total last,
                    // after TotalCount is final.
                    OnPropertyChanged(new PropertyChangedEventArgs("IsExpandable"));
                }
            }
        }
    }
}

/*
 * Binds the configuration state for the UI the same way as the application view model. It follows
 * the status model's StateChanged event and calls OnPropertyChanged for State, which reads Unknown
 * while no status is set.
 */
namespace SelreVik.ModStation.Background.Configurations
{
    public class ViewModel : Background.ViewModel
    {
        protected Model status;

        public ViewModel(Model status, Background.Model downloadProgress)
        {
            Model = downloadProgress;
            Status = status;
        }

        protected Model Status
        {
            get { return status; }
            set
            {
                // Same-instance assignments are ignored and the old model is detached first, so
                // switching models never leaves this handler attached to the old one.
                if (status != value)
                {
                    Unsubscribe(status);
                    status = value;
                    Subscribe(status);
                }
            }
        }

        protected virtual void Subscribe(Model status)
        {
            if (status != null)
            {
                status.StateChanged += OnStateChanged;
            }
        }

        protected virtual void Unsubscribe(Model status)
        {
            if (status != null)
            {
                status.StateChanged -= OnStateChanged;
            }
        }

        public Model.States State
        {
            get { return (status != null) ? status.State : Background.Configurations.Model.States.Unknown; }
        }

        private void OnStateChanged(object sender, Model.States e)
        {
            OnPropertyChanged("State");
        }
    }
}

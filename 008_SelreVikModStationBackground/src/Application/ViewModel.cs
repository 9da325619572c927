/*
 * Exposes the application state to bindings by listening to the status model's StateChanged event
 * and calling OnPropertyChanged for State whenever it fires. The download progress model goes to
 * the inherited Model property.
 */
namespace SelreVik.ModStation.Background.Application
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
                // Assigning the same instance does nothing, so the handler is not attached twice,
                // and the old model is detached before the new one is attached.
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
            get
            {
                return (status != null) ? status.State : Background.Application.Model.States.Unknown;
            }
        }

        private void OnStateChanged(object sender, Model.States e)
        {
            OnPropertyChanged("State");
        }
    }
}

/*
 * Container for three modification sets, Expected, Selected and Actual. Each setter ignores an
 * unchanged value; otherwise it moves this container's subscription from the old set to the new
 * one. It then raises that property's own event on the UI dispatcher and a ContainerChanged
 * through one shared notifier. A ContainerChanged raised by any held set is forwarded through that
 * same notifier. Suspend and Resume are passed to the notifier.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using Dravaza.Application;

    public class Modifications: INotifyContainerChanged
    {
        public Client Client { get; set; }

        public bool IsReadOnly { get; set; }

        #region Expected

        public Modification.Model.Modifications Expected
        {
            get { return this.expected; }
            set
            {
                if (this.expected != value)
                {
                    // Detaching first stops a replaced set from still raising this container's
                    // ContainerChanged.
                    this.Unsubscribe(this.expected);
                    this.expected = value;
                    this.Subscribe(this.expected);
                    this.NotifyExpectedChanged();
                }
            }
        }

        public void NotifyExpectedChanged()
        {
            // The typed event waits on the dispatcher and is skipped when there is no Application;
            // ContainerChanged is raised on the calling thread either way.
            System.Windows.Application.Current?.Dispatcher.Invoke(() => { this.ExpectedChanged?.Invoke(this, this.expected); });
            this.NotifyContainerChanged();
        }

        public event EventHandler<Modification.Model.Modifications> ExpectedChanged;

        private Modification.Model.Modifications expected;

        #endregion

        #region Selected

        public Modification.Model.Modifications Selected
        {
            get { return this.selected; }
            set
            {
                if (this.selected != value)
                {
                    // Same swap as Expected: old set detached, new set attached, then
                    // notifications.
                    this.Unsubscribe(this.selected);
                    this.selected = value;
                    this.Subscribe(this.selected);
                    this.NotifySelectedChanged();
                }
            }
        }

        public void NotifySelectedChanged()
        {
            System.Windows.Application.Current?.Dispatcher.Invoke(() => { this.SelectedChanged?.Invoke(this, this.selected); });
            this.NotifyContainerChanged();
        }

        public event EventHandler<Modification.Model.Modifications> SelectedChanged;

        private Modification.Model.Modifications selected;

        #endregion

        #region Actual

        public Modification.Model.Modifications Actual
        {
            get { return this.actual; }
            set
            {
                if (this.actual != value)
                {
                    // Same swap as Expected, applied to the actual set.
                    this.Unsubscribe(this.actual);
                    this.actual = value;
                    this.Subscribe(this.actual);
                    this.NotifyActualChanged();
                }
            }
        }

        public void NotifyActualChanged()
        {
            System.Windows.Application.Current?.Dispatcher.Invoke(() => { this.ActualChanged?.Invoke(this, this.actual); });
            this.NotifyContainerChanged();
        }

        public event EventHandler<Modification.Model.Modifications> ActualChanged;

        private Modification.Model.Modifications actual;

        #endregion

        #region INotifyContainerChanged Members

        public void Suspend()
        {
            this.containerChangedNotifier.Suspend();
        }

        public void Resume()
        {
            this.containerChangedNotifier.Resume();
        }

        public void NotifyContainerChanged()
        {
            this.containerChangedNotifier.NotifyContainerChanged();
        }

        /// <summary>
        /// Subscribers attach directly to the shared notifier, so its suspend state controls
        /// delivery of every ContainerChanged.
        /// </summary>
        public event NotifyContainerChangedEventHandler ContainerChanged
        {
            add { this.containerChangedNotifier.ContainerChanged += value; }
            remove { this.containerChangedNotifier.ContainerChanged -= value; }
        }

        private readonly ContainerChangedNotifier containerChangedNotifier = new ContainerChangedNotifier();

        #endregion

        #region Private

        /// <summary>
        /// Null sets are skipped, which lets a property be cleared without a subscription step.
        /// </summary>
        private void Subscribe(Modification.Model.Modifications value)
        {
            if (value != null)
            {
                value.ContainerChanged += this.NotifyContainerChanged;
            }
        }

        private void Unsubscribe(Modification.Model.Modifications value)
        {
            if (value != null)
            {
                value.ContainerChanged -= this.NotifyContainerChanged;
            }
        }

        #endregion
    }
}

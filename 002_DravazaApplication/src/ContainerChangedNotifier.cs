namespace Dravaza.Application
{
    /// <summary>
    /// While suspended a change is held; the last Resume raises ContainerChanged once for it.
    /// </summary>
    public class ContainerChangedNotifier : INotifyContainerChanged
    {
        int suspended;
        bool changed;

        public void Suspend()
        {
            lock (this)
                ++suspended;
        }

        public void Resume()
        {
            lock (this)
            {
                if (--suspended > 0 || !changed)
                    return;
                changed = false;
            }
            ContainerChanged?.Invoke();
        }

        public void NotifyContainerChanged()
        {
            lock (this)
            {
                if (suspended > 0)
                {
                    changed = true;
                    return;
                }
            }
            ContainerChanged?.Invoke();
        }

        public event NotifyContainerChangedEventHandler ContainerChanged;
    }

    /// <summary>
    /// Suspends the container's notifications until disposed.
    /// </summary>
    public class ContainerChangedLocker : System.IDisposable
    {
        readonly INotifyContainerChanged container;

        public ContainerChangedLocker(INotifyContainerChanged container)
        {
            this.container = container;
            container.Suspend();
        }

        public void Dispose()
        {
            container.Resume();
        }
    }
}

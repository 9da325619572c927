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
            RaiseContainerChanged();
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
            RaiseContainerChanged();
        }

        // The WPF application class loads PresentationFramework before any model exists.
        static readonly bool IsWpfLoaded = System.Array.Exists(System.AppDomain.CurrentDomain.GetAssemblies(), assembly => assembly.GetName().Name == "PresentationFramework");

        /// <summary>
        /// Subscribers are views, so ContainerChanged reaches them on the application's thread, as
        /// the engine's other model events do; without a WPF application (Mono has no
        /// PresentationFramework to load) it is raised directly.
        /// </summary>
        void RaiseContainerChanged()
        {
            if (IsWpfLoaded)
                RaiseOnApplicationThread();
            else
                ContainerChanged?.Invoke();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void RaiseOnApplicationThread()
        {
            var dispatcher = System.Windows.Application.Current?.Dispatcher;
            if (dispatcher == null)
                ContainerChanged?.Invoke();
            else
                dispatcher.Invoke(() => ContainerChanged?.Invoke());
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

/*
 * Declares a contract for suspending, resuming and raising a parameterless ContainerChanged
 * notification.
 */
namespace Dravaza.Application
{
    public delegate void NotifyContainerChangedEventHandler();

    public interface INotifyContainerChanged
    {
        void Suspend();
        void Resume();
        void NotifyContainerChanged();
        event NotifyContainerChangedEventHandler ContainerChanged;
    }
}

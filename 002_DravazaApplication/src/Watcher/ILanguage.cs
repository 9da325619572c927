/*
 * Declares a disposable language source with a name, a display name and events for changes to
 * either.
 */
namespace Dravaza.Application.Watcher
{
    using System;

    public interface ILanguage : IDisposable
    {
        string Name { get; }
        string DisplayName { get; }

        event EventHandler<String> NameChanged;
        event EventHandler<String> DisplayNameChanged;
    }
}

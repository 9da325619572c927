/*
 * Exposes one shared instance of each routed command as a static ICommand property, created once
 * at type initialization, so bindings and handlers refer to the same object.
 */
namespace SelreVik
{
    using System.Windows.Input;

    using SelreVik.Command;

    public static class Commands
    {
        public static ICommand AutoDetectClientsCommand { get; } = new AutoDetectClientsCommand();

        public static ICommand ActivateClientCommand { get; } = new ActivateClientCommand();

        public static ICommand AppendClientCommand { get; } = new AppendClientCommand();

        public static ICommand ExcludeClientCommand { get; } = new ExcludeClientCommand();

        public static ICommand Play { get; } = new Play();
    }
}

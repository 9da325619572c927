/*
 * Declares the command that Sender executes with its success flag once a send finishes.
 */
namespace Dravaza.CAT.Command
{
    public class LogWasSentCommand : RelayCommand
    {}
}

/*
 * Shows the result of the log report command. When Dravaza.CAT.Commands.LogWasSent is a
 * RelayCommand, each run builds a centred panel. The panel holds the sent or not-sent message and
 * an OK button bound to the application's OK command, and the base message box handler shows it.
 */
using System.Windows;
using System.Windows.Controls;

using Dravaza;
using Dravaza.Application.Handler;

namespace SelreVik.ModStation.CAT.Handler
{
    /// <summary>
    /// Shows whether the log report was sent, in the application's message box; OK hides it.
    /// </summary>
    public class LogWasSent : MessageBoxHandler
    {
        public LogWasSent()
        {
            // If the command is not a RelayCommand, no handler is attached and no message ever
            // appears.
            if (Dravaza.CAT.Commands.LogWasSent is RelayCommand command)
                command.Executed += OnLogWasSent;
        }

        private void OnLogWasSent(object sender, object e)
        {
            // Only a boxed true counts as sent. False, null or any other value picks the not-sent
            // message.
            var key = e is true ? "ModStation.CAT.Log.Sent.Message" : "ModStation.CAT.Log.NotSent.Message";
            Show(new StackPanel
            {
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
                Children =
                {
                    new TextBlock { Text = Dravaza.Resources.Message(key) },
                    new Button { Content = Dravaza.Resources.Message("ModStation.OK.Message"), Command = Dravaza.Application.Commands.OK }
                }
            });
        }
    }
}

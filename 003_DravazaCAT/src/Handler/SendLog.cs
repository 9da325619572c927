/*
 * Window handler for the SendLog command. It applies the same new-exception gate as SendError. The
 * routed command's name becomes the action, and any Client objects found in the parameter become
 * the clients. It then starts a background send whose completion executes LogWasSent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Input;

using Dravaza.Application.Handler;

using Dravaza.CAT.Command;
using Dravaza.CAT.Factory;

namespace Dravaza.CAT.Handler
{
    public class SendLog : WindowHandler
    {
        /// <summary>
        /// -1 lets the first send through even before any exception has been logged.
        /// </summary>
        private int LastExceptionsCount = -1;
        private Sender Sender;

        public SendLog()
        {
            // The default Sender shows the result, so that LogWasSent runs with the outcome.
            Sender = new Sender();
            Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.SendLog, OnSendLog, OnCanSendLog)
            };
        }
        
        public override void Dispose()
        {
            Sender = null;
            base.Dispose();
        }

        public bool CanSendLog
        {
            get { return LastExceptionsCount < Logger.Exceptions.Count; }
        }

        private void OnCanSendLog(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanSendLog;
        }

        private void OnSendLog(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (CanSendLog)
                {
                    LastExceptionsCount = Logger.Exceptions.Count;

                    // For the SendLog command this is "SendLog", the name given in its
                    // constructor; other command types give null.
                    var action = ((e.Command as RoutedCommand)?.Name);
                    // Holds the current exception count so that a repeat is refused until another
                    // exception is logged.
                    var clients = Convert(e.Parameter);

                    var model = Log.ModStation.SelreVik.Generate(action, 0, clients);
                    Sender.Run(model);
                }
            }
            catch (System.Exception ex)
            {
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Returns an empty list rather than null when the parameter is not enumerable. Items that
        /// are not Client objects are skipped, so a string parameter, which enumerates as
        /// characters, gives no clients.
        /// </summary>
        private IEnumerable<Dravaza.Model.Client> Convert(object obj)
        {
            List<Dravaza.Model.Client> clients = new List<Dravaza.Model.Client>();

            IEnumerable objs;
            if ((objs = obj as IEnumerable) != null)
            {
                foreach (var i in objs)
                {
                    Dravaza.Model.Client cs;
                    if ((cs = i as Dravaza.Model.Client) != null)
                    {
                        clients.Add(cs);
                    }
                }
            }

            return clients;
        }
    }
}

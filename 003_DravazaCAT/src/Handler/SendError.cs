/*
 * Window handler for the SendError command. It allows a send only when the Logger has recorded
 * more exceptions than at the last send. It reads the command parameter in one of three shapes,
 * builds an error registration with ModStation and client details, and hands it to its own Sender
 * in the background. A failure while starting a send is logged and does not propagate.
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
    public class SendError : WindowHandler
    {
        /// <summary>
        /// Starts at -1 so that with zero logged exceptions the command is already enabled (-1 &lt;
        /// 0).
        /// </summary>
        private int LastExceptionsCount = -1;
        private Sender Sender;

        public SendError()
        {
            // Error sends finish without executing LogWasSent, so they report no result.
            Sender = new Sender() { DoShowResultMessageBox = false };
            Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.SendError, OnSendError, OnCanSendError)
            };
        }
        
        public override void Dispose()
        {
            Sender = null;
            base.Dispose();
        }

        public bool CanSendError
        {
            // Example: a send made at 3 exceptions stays disabled until a fourth exception is
            // logged.
            get { return LastExceptionsCount < Logger.Exceptions.Count; }
        }

        private void OnCanSendError(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = CanSendError;
        }

        private void OnSendError(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                if (CanSendError)
                {
                    // The count is recorded before the send starts, so a failed send still blocks
                    // a repeat until a new exception arrives.
                    LastExceptionsCount = Logger.Exceptions.Count;

                    string action;
                    IEnumerable<Dravaza.Model.Client> clients;
                    IEnumerable<string> mods;
                    string corruptedMod;

                    Parse(e.Parameter, out action, out clients, out mods, out corruptedMod);

                    // Hash 0 goes in here and is replaced by Sender.Pack with the packed log's
                    // metrics hash.
                    var model = Error.ModStation.SelreVik.Generate(action, 0, clients, mods, corruptedMod);
                    Sender.Run(model);
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged rather than rethrown, so they do not escape the routed command
                // handler.
                Logger.Log(ex);
            }
        }

        /// <summary>
        /// Unknown parameter types, including null, leave all four outputs null. A string sets only
        /// the action. Both tuple shapes wrap their client in a one-element list, even when the
        /// client is null, in which case the factory yields a record that carries only the type.
        /// </summary>
        private void Parse(object data, out string action, out IEnumerable<Dravaza.Model.Client> clients, out IEnumerable<string> mods, out string corruptedMod)
        {
            action = null;
            clients = null;
            mods = null;
            corruptedMod = null;

            string model1;
            if ((model1 = data as string) != null)
            {
                action = model1;
                return;
            }

            Tuple<string, Dravaza.Model.Client> model2;
            if ((model2 = data as Tuple<string, Dravaza.Model.Client>) != null)
            {
                action = model2.Item1;
                clients = new List<Dravaza.Model.Client>() { model2.Item2 };
                return;
            }
            
            Tuple<string, Dravaza.Model.Client, IEnumerable<string>, string> model3;
            if ((model3 = data as Tuple<string, Dravaza.Model.Client, IEnumerable<string>, string>) != null)
            {
                action = model3.Item1;
                clients = new List<Dravaza.Model.Client>() { model3.Item2 };
                mods = model3.Item3;
                corruptedMod = model3.Item4;
            }
        }
    }
}

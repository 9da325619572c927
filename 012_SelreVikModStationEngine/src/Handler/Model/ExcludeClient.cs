/*
 * Base handler for the exclude-client command. The command parameter is cast to Client, null when
 * it is not one, and passed to the subclass's Exclude. Errors in Exclude are logged and not
 * rethrown, so the command never throws. Remove is the helper subclasses use to drop a client: it
 * takes the client out of Model, then clears its extensions folder. Title, Message and Question
 * supply the message keys and the client title for the confirmation.
 */
namespace SelreVik.ModStation.Engine.Handler.Model
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Dravaza.Application.Handler;
    using Dravaza.Storage;
    using SelreVik = global::SelreVik;
    using SelreVik.ModStation.Engine.Model;
    using SelreVik.ModStation.Engine.Storage;
    using Logger = Dravaza.Logger;

    public abstract class ExcludeClient: MessageBoxHandler
    {
        #region abstract

        /// <summary>
        /// May receive null when the command parameter is missing or is not a Client.
        /// </summary>
        protected abstract void Exclude(SelreVik.ModStation.Engine.Model.Client client);

        #endregion

        public ExcludeClient()
        {
            this.Bindings = new List<CommandBinding>()
            {
                new CommandBinding(Commands.ExcludeClientCommand, this.OnExcludeClient)
            };
        }

        public override void Dispose()
        {
            this.Model = null;
            base.Dispose();
        }

        public SelreVik.ModStation.Engine.Model.Clients Model { get; set; }

        private void OnExcludeClient(object sender, ExecutedRoutedEventArgs e)
        {
            try
            {
                SelreVik.ModStation.Engine.Model.Client client = e?.Parameter as SelreVik.ModStation.Engine.Model.Client;
                this.Exclude(client);
            }
            catch(Exception exception)
            {
                Logger.Log(new Exception("ExcludeClient failed", exception));
            }
        }

        protected void Remove(SelreVik.ModStation.Engine.Model.Client client)
        {
            // Computed before the try block so the CannotRemovePath logged on failure names the
            // folder; it is null when the client or its Extensions is null.
            var path = client?.Extensions?.FullPath;
            try
            {
                Logger.Log("Removing '" + path + "'");
                // The client leaves the model before its folder is cleared, so an exception here
                // also skips Folder.Clear.
                this.Model?.Remove(client);
                Folder.Clear(path);
            }
            catch(Exception exception)
            {
                Logger.Log(new CannotRemovePath(path, exception));
            }
        }

        protected IEnumerable<string> Title(SelreVik.ModStation.Engine.Model.Client client)
        {
            // Returns the format key first and the client title second; a null client gives a null
            // title entry.
            return new List<string>()
            {
                "ModStation.Client.Exclude.Title.Format",
                client?.Title
            };
        }

        protected string Message
        {
            get { return "ModStation.Client.Exclude.Message"; }
        }

        protected string Question
        {
            get { return "ModStation.Client.Question"; }
        }
    }
}

/*
 * Transaction that moves From to Path on a thread-pool task; the move is logged only after it
 * returns, and any failure is wrapped in CannotMoveFile, logged and rethrown.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.Threading.Tasks;
    using Dravaza.Storage;
    using Logger = Dravaza.Logger;

    public class Move: Transaction
    {
        public string From { get; set; }

        #region Transaction Members

        public override Task Execute()
        {
            return Task.Run(() =>
            {
                try
                {
                    var message = "Move " + IdMessage + "'" + this.From + "' to '" + this.Path + "'";
                    File.Move(this.From, this.Path, message);
                    Logger.Log(message);
                }
                catch(Exception exception)
                {
                    var messageException = new CannotMoveFile(this.From, this.Path, exception);
                    Logger.Log(messageException);
                    throw messageException;
                }
            });
        }

        #endregion
    }
}

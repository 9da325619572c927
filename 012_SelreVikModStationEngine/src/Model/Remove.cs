/*
 * Transaction that deletes Path on a thread-pool task, trying it as a file first and, when
 * File.Remove returns false, as a folder; exceptions are not wrapped.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System.Threading.Tasks;
    using Dravaza;
    using Dravaza.Storage;

    public class Remove: Transaction
    {
        #region Transaction Members

        public override Task Execute()
        {
            return Task.Run(() =>
            {
                Logger.Log("Remove " + this.IdMessage + "'" + this.Path + "'");
                if (!File.Remove(this.Path))
                {
                    Folder.Remove(this.Path);
                }
            });
        }

        #endregion
    }
}

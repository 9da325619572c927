/*
 * Transaction that downloads Url to Path through the shared WebClient Host. Execute runs
 * synchronously: it prepares the target, hooks progress and completion handlers, then returns the
 * client's download task.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.Net;
    using System.Threading.Tasks;
    using static SelreVik.ModStation.Configuration.Storage.Raw.Storage.Cache;
    using Logger = Dravaza.Logger;

    public class Load: Transaction
    {
        public WebClient Host { get; set; }

        public string Url { get; set; }

        #region Transaction Members

        public override Task Execute()
        {
            try
            {
                Logger.Log("Load " + this.IdMessage + "'" + this.Url + "'");
                // An existing file at Path is removed before the download, so the new copy
                // replaces it.
                Dravaza.Storage.File.CreateDirectory(this.Path);
                Dravaza.Storage.File.Remove(this.Path);
                // Handlers are attached before the download starts so that no progress or
                // completion event is missed.
                this.Host.DownloadProgressChanged += this.OnDownloadProgressChanged;
                this.Host.DownloadFileCompleted += this.OnDownloadFileCompleted;
                // Only setup errors are wrapped in CannotLoadFile; download errors surface through
                // the returned task unwrapped.
                return this.Host.DownloadFileTaskAsync(this.Url, this.Path);
            }
            catch(Exception exception)
            {
                var messageException = new CannotLoadFile(this.Url, this.Path, exception);
                Logger.Log(messageException);
                throw messageException;
            }
        }

        private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            // Received bytes are passed as both processed and downloaded, measured against Size.
            this.OnProgressChanged(e.BytesReceived, e.BytesReceived, this.Size);
        }

        private void OnDownloadFileCompleted(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            // Detaching keeps a reused Host from calling this transaction's handlers on later
            // downloads.
            this.Host.DownloadProgressChanged -= this.OnDownloadProgressChanged;
            this.Host.DownloadFileCompleted -= this.OnDownloadFileCompleted;
            if (File.IsTechnical(this.Path))
            {
                Dravaza.Storage.File.Hide(this.Path);
            }
        }
        #endregion
    }
}

/*
 * Transaction that copies From to Path on a thread-pool task, reading in 64 KiB blocks. A missing
 * source, a cancellation or an I/O error is wrapped in CannotCopyFile, logged and rethrown, so the
 * returned task ends faulted rather than cancelled.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Logger = Dravaza.Logger;

    public class Copy: Transaction
    {
        public const int BufferSize = 65536;

        public string From { get; set; }

        #region Transaction Members

        public override Task Execute()
        {
            return Task.Run(() =>
            {
                try
                {
                    var message = "Copy " + IdMessage + "'" + this.From + "' to '" + this.Path + "'";
                    if (File.Exists(this.From))
                    {
                        Logger.Log(message);
                        // Creates the target's parent directories so that File.Create does not
                        // fail on a new folder; an existing target file is overwritten.
                        Dravaza.Storage.File.CreateDirectory(this.Path);
                        using (Stream input = File.OpenRead(this.From))
                        {
                            using (Stream output = File.Create(this.Path))
                            {
                                var buffer = new byte[BufferSize];
                                var totalRead = 0L;
                                int read;
                                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                                {
                                    // Checked after each read and before the write, so a
                                    // cancellation stops before that block is written.
                                    this.CancellationToken.ThrowIfCancellationRequested();
                                    output.Write(buffer, 0, read);
                                    totalRead += read;
                                    // Reports cumulative bytes, with 0 downloaded, against Size;
                                    // for a 150000-byte file the reports are 65536, 131072 and
                                    // 150000.
                                    this.OnProgressChanged(totalRead, 0, this.Size);
                                }
                            }
                        }
                    }
                    else
                    {
                        throw new FileNotFoundException(message, this.From);
                    }
                }
                catch(Exception exception)
                {
                    var messageException = new CannotCopyFile(this.From, this.Path, exception);
                    Logger.Log(messageException);
                    throw messageException;
                }
            });
        }

        #endregion
    }
}

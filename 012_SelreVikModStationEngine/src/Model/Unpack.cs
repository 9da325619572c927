/*
 * Transaction that extracts the zip archive From into the folder To. The folder is created before
 * the worker task starts, so a failure there throws from Execute itself and is not wrapped. Inside
 * the task, each entry is checked for cancellation, confined to To, then created as a folder or
 * extracted as a file. Any failure is wrapped in CannotUnpackFile, logged and rethrown.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.IO.Compression;
    using System.Threading.Tasks;
    using static SelreVik.ModStation.Configuration.Storage.Raw.Storage.Cache;
    using Logger = Dravaza.Logger;

    public class Unpack: Transaction
    {
        public string From { get; set; }
        public string To { get; set; }

        #region Transaction Members

        public override Task Execute()
        {
            Folder.Create(this.To);
            return Task.Run(() =>
            {
                try
                {
                    Logger.Log("Unpack '" + this.From + "' to '" + this.To + "'");
                    var bytesUnpacked = 0L;
                    using (ZipArchive archive = ZipFile.OpenRead(this.From))
                    {
                        foreach (ZipArchiveEntry entry in archive.Entries)
                        {
                            this.CancellationToken.ThrowIfCancellationRequested();
                            var to = Dravaza.Factory.Path.Combine(this.To, entry.FullName);
                            // Rejects entries whose path resolves outside To: for To C:\mods, the
                            // entry "..\x.txt" becomes C:\x.txt and stops the whole unpack.
                            if (!IsWithin(this.To, to))
                            {
                                throw new System.IO.InvalidDataException("Entry '" + entry.FullName + "' lies outside '" + this.To + "'");
                            }
                            // An empty Name means the entry path ends in a separator, so it is a
                            // directory entry.
                            if (string.IsNullOrEmpty(entry.Name))
                            {
                                Logger.Log("Create '" + to + "'");
                                Dravaza.Storage.Folder.Create(to);
                            }
                            else
                            {
                                Logger.Log("Unpack '" + to + "'");
                                Dravaza.Storage.File.CreateDirectory(to);
                                // Overwrites existing files; extraction fails if the parent folder
                                // is missing, which is why it is created just before.
                                entry.ExtractToFile(to, true);
                                // Progress adds compressed lengths, so it is measured in archive
                                // bytes against Size, not in extracted bytes.
                                bytesUnpacked += entry.CompressedLength;
                                this.OnProgressChanged(bytesUnpacked, 0, this.Size);
                            }
                        }
                    }
                }
                catch(Exception exception)
                {
                    var messageException = new CannotUnpackFile(this.From, this.To, exception);
                    Logger.Log(messageException);
                    throw messageException;
                }
            });
        }

        /// <summary>
        /// Both paths are made absolute and stripped of trailing separators, then compared
        /// case-insensitively. A path is inside when it equals the root or starts with the root
        /// plus a separator, so C:\mods2\a is not inside C:\mods. An empty root means the current
        /// directory.
        /// </summary>
        private static bool IsWithin(string root, string path)
        {
            var separator = System.IO.Path.DirectorySeparatorChar.ToString();
            var rootPath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(root) ? "." : root).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            var fullPath = System.IO.Path.GetFullPath(path).TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar);
            return string.Equals(fullPath, rootPath, StringComparison.OrdinalIgnoreCase)
                || fullPath.StartsWith(rootPath + separator, StringComparison.OrdinalIgnoreCase);
        }
        #endregion
    }
}

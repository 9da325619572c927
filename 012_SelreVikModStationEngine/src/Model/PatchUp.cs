/*
 * Transaction that applies the patch file at Path to files under ModsPath on a thread-pool task.
 * Each patch takes its source from ClientPath or CachePath, depending on its Source. The source is
 * copied into the mods folder only when the target does not exist yet, so the target is edited
 * there and not at its source. The target is then loaded, patched and saved with the patch's
 * encoding. Cancellation is checked before each copy and before each edit. Any failure is wrapped
 * in CannotPatchFile naming the patch file; targets already saved stay patched.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System;
    using System.Threading.Tasks;
    using Dravaza.Storage;
    using SelreVik = global::SelreVik;
    using Logger = Dravaza.Logger;
    using Patch = SelreVik.ModStation.Patch.Model.Patch;
    using Patches = SelreVik.ModStation.Patch.Model.Patches;

    public class PatchUp: Transaction
    {
        public string CachePath { get; set; }
        public string ClientPath { get; set; }
        public string ModsPath { get; set; }

        #region Transaction Members

        public override Task Execute()
        {
            return Task.Run(() =>
            {
                try
                {
                    Logger.Log("Patch '" + this.Path + "'");
                    var patches = SelreVik.ModStation.Patch.Storage.Patches.Load(this.Path);
                    foreach(Patch patch in patches)
                    {
                        this.CancellationToken.ThrowIfCancellationRequested();
                        // Any Source other than Client reads from the cache folder.
                        var from = Dravaza.Factory.Path.Combine(patch.Source == Patch.SourceType.Client ? this.ClientPath : this.CachePath, patch.From);
                        var to = Dravaza.Factory.Path.Combine(this.ModsPath, patch.To);
                        // An existing target is patched in place, so several patches on one target
                        // build on each other in file order.
                        if (!File.Exists(to))
                        {
                            Logger.Log("Copy '" + from + "' to '" + to + "'");
                            File.Copy(from, to);
                        }
                        this.CancellationToken.ThrowIfCancellationRequested();
                        Logger.Log("Patch '" + this.Path + "' (" + patches.Encoding + ") on '" + to + "' (" + patch.Encoding + ")");
                        var document = SelreVik.ModStation.Patch.Storage.Document.Load(to, patch.Encoding);
                        SelreVik.ModStation.Patch.Engine.Patch(document, patch);
                        SelreVik.ModStation.Patch.Storage.Document.Save(document, patch.Encoding);
                    }
                }
                catch(Exception exception)
                {
                    var messageException = new CannotPatchFile(this.Path, exception);
                    Logger.Log(messageException);
                    throw messageException;
                }
            });
        }

        #endregion
    }
}

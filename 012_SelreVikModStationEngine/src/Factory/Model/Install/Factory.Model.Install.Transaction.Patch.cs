/*
 * Queues the patch step of a modification: make sure the patch file is in the cache, then apply
 * it.
 */
using Dravaza;


namespace SelreVik.ModStation.Engine.Factory.Model.Install
{
  public static partial class Transaction
  {
    public static class Patch
    {
      #region Methods

      public static void Generate(
        string url,
        string cachePath,
        string clientPath,
        string modsPath,
        string modificationName,
        Modification.Model.Modification.File patch,
        Engine.Model.Transactions transactions,
        System.Net.WebClient host,
        System.Threading.CancellationToken cancellationToken)
      {
        if (!string.IsNullOrEmpty(patch.Path))
        {
          // Appended before the patch transaction so the cached file exists when the patch runs; a
          // skipped download adds nothing here.
          Download.Generate(url, cachePath, modificationName, patch, transactions, host, cancellationToken);
          // Same cache path the download writes to, passed with the patch size to the patch
          // transaction.
          string target = Dravaza.Factory.Path.Combine(cachePath, patch.Path);
          var transaction = Factory.Model.Transaction.Patch.Generate(cachePath, clientPath, modsPath, target, patch.Size, modificationName, cancellationToken);
          transactions.Append(transaction);
        }
      }

      #endregion
    }
  }
}

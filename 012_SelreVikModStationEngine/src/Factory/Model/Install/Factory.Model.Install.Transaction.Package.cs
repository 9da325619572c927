/*
 * Expands a modification's package into transaction pairs: for each file, a download into the
 * cache followed by an unpack into the client folder.
 */
namespace SelreVik.ModStation.Engine.Factory.Model.Install
{
  public static partial class Transaction
  {
    public static class Package
    {
      #region Methods

      public static void Generate(
        string url,
        string cachePath,
        string clientPath,
        string modificationName,
        Modification.Model.Modification.Files package,
        Engine.Model.Transactions transactions,
        System.Net.WebClient host,
        System.Threading.CancellationToken cancellationToken)
      {
        if (package != null && package.Count > 0)
        {
          // Download is queued before unpack for each file, and the unpack is queued even when the
          // download was skipped because the file was already cached.
          foreach (var x in package)
          {
            Transaction.Download.Generate(url, cachePath, modificationName, x, transactions, host, cancellationToken);
            Transaction.Unpack.Generate(cachePath, clientPath, modificationName, x, transactions, cancellationToken);
          }
        }
      }

      #endregion
    }
  }
}

/*
 * Queues one unpack transaction that extracts a cached modification file into the given client
 * folder.
 */
using Dravaza;

namespace SelreVik.ModStation.Engine.Factory.Model.Install
{
  public static partial class Transaction
  {
    public static class Unpack
    {
      #region Methods

      public static void Generate(
        string cachePath,
        string clientPath, 
        string modificationName,
        Modification.Model.Modification.File file,
        Engine.Model.Transactions transactions,
        System.Threading.CancellationToken cancellationToken)
      {
        // The source is the file's location under the cache, where the download step writes it.
        var source = Dravaza.Factory.Path.Combine(cachePath, file.Path);
        var transaction = Factory.Model.Transaction.Unpack.Generate(source, clientPath, file.Size, modificationName, cancellationToken);
        transactions.Append(transaction);
      }

      #endregion
    }
  }
}

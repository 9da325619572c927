/*
 * Queues a download of one modification file into the cache unless that file is already present
 * there.
 */
using Dravaza;

namespace SelreVik.ModStation.Engine.Factory.Model.Install
{
  public static partial class Transaction
  {
    public static class Download
    {
      #region Methods

      public static void Generate(
        string url,
        string cachePath,
        string modificationName,
        Modification.Model.Modification.File file,
        Engine.Model.Transactions transactions,
        System.Net.WebClient host,
        System.Threading.CancellationToken cancellationToken)
      {
        // A null file or an empty path adds no transaction.
        if (!string.IsNullOrEmpty(file?.Path))
        {
          var target = Dravaza.Factory.Path.Combine(cachePath, file.Path);
          var length = file.Size;

          // An existing cache file is reused and only logged; its size is not compared.
          if (Dravaza.Storage.File.Exists(target))
          {
            Logger.Log($"Skip load '{target}'");
          }
          else
          {
            // The download address is the version URL joined with the same relative path used for
            // the cache target.
            url = Dravaza.Factory.Path.Combine(url, file.Path);
            var transaction = Factory.Model.Transaction.Load.Generate(url, -1, target, length, modificationName, host, cancellationToken);
            transactions.Append(transaction);
          }
        }
      }

      #endregion
    }
  }
}

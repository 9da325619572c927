/*
 * Builds the install plan for a client: package and patch transactions for each enabled selected
 * modification found in the configuration item tree, then at most one addition copy.
 */
using System.Linq;
using Logger = Dravaza.Logger;


namespace SelreVik.ModStation.Engine.Factory.Model.Install
{
  public static class Transactions
  {
    #region Methods

    public static Engine.Model.Transactions Generate(
      Engine.Model.Client client,
      System.Net.WebClient host,
      System.Threading.CancellationToken cancellationToken)
    {
      // Both the download URL and the cache folder are derived from the client version.
      string url = Web.Host.Combine(client.Version);
      string cachePath = Configuration.Storage.Raw.Storage.Cache.Combine(client.Version);
      string clientPath = client.Extensions.Path;
      string fullClientPath = client.Extensions.FullPath;
      Engine.Model.Transactions transactions = new Engine.Model.Transactions();

      if (client?.Configuration != null)
      {
        if(client.Modifications?.Selected != null)
        {
          // Disabled modifications are dropped; two selected entries with the same Name make
          // ToDictionary throw.
          var modifications =
            (from x in client.Modifications.Selected
             where x.Enabled
             select x).ToDictionary(x => x.Name, x => x);

          Log(modifications);

          foreach (var x in client.Configuration.Items)
          {
            // Transactions from every item accumulate into this one shared list in tree order.
            Generate(url, cachePath, clientPath, fullClientPath, x, modifications, transactions, host, cancellationToken);
          }

          // Additions come last, after every package and patch transaction.
          Transaction.Additions.Generate(url, cachePath, fullClientPath, client?.Configuration?.Additions, modifications, transactions, cancellationToken);
        }
      }

      return transactions;
    }

    /// <summary>
    /// Pre-order walk: an item's own transactions are appended before its children's. The caller's
    /// full client path arrives here as modsPath, which is also the folder packages unpack into.
    /// </summary>
    private static void Generate(
      string url,
      string cachePath,
      string clientPath,
      string modsPath,
      Configuration.Model.Item item,
      System.Collections.Generic.Dictionary<string, Modification.Model.Modification> modifications,
      Engine.Model.Transactions transactions,
      System.Net.WebClient host,
      System.Threading.CancellationToken cancellationToken)
    {
      // An item with no enabled modification of the same name adds nothing, but its children are
      // still visited.
      if (modifications.TryGetValue(item.Name, out var modification))
      {
        Transaction.Package.Generate(url, cachePath, modsPath, item.Name, modification.Package, transactions, host, cancellationToken);
        Transaction.Patch.Generate(url, cachePath, clientPath, modsPath, item.Name, modification.Patch, transactions, host, cancellationToken);
      }

      foreach (var x in item.Items)
      {
        Generate(url, cachePath, clientPath, modsPath, x, modifications, transactions, host, cancellationToken);
      }
    }

    private static void Log(System.Collections.Generic.Dictionary<string, Modification.Model.Modification> modifications)
    {
      // Logs a header and then the enabled names sorted by name, all inside one Buffered scope.
      using (var buffered = new Dravaza.Logger.Buffered())
      {
        Logger.Log("Install mods:");

        foreach (var x in modifications.Keys.OrderBy(x => x))
        {
          Logger.Log($"{x}");
        }
      }
    }

    #endregion
  }
}

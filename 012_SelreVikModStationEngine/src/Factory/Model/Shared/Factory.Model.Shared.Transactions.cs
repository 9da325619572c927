/*
 * Generates the transactions of a single raw set, using a Files instance built from that set's own
 * version rather than one shared across sets.
 */
namespace SelreVik.ModStation.Engine.Factory.Model.Shared
{
  public static class Transactions
  {
    #region Methods

    public static Engine.Model.Transactions Generate(
      Configuration.Model.Raw.Transactions rawTransactions,
      System.Net.WebClient host,
      System.Threading.CancellationToken cancellationToken)
    {
      var files = Files.Generate(rawTransactions.Version);
      var result = Factory.Model.Transactions.Generate(files, rawTransactions, host, cancellationToken);

      return result;
    }

    #endregion
  }
}

/*
 * Merges raw transaction sets into one Engine.Model.Transactions list, taking them in the order
 * Factory.Model.Transactions.Sort gives.
 */
namespace SelreVik.ModStation.Engine.Factory.Model.Download
{
  public static class Transactions
  {
    #region Methods

    public static Engine.Model.Transactions Generate(
      System.Collections.Generic.List<Configuration.Model.Raw.Transactions> values,
      System.Net.WebClient host,
      System.Threading.CancellationToken cancellationToken)
    {
      // One Files instance is created here and handed to every set, so all sets generate against
      // the same file state.
      var files = new Engine.Model.Files();
      var result = new Engine.Model.Transactions();

      foreach (var x in Factory.Model.Transactions.Sort(values))
      {
        var transactions = Factory.Model.Transactions.Generate(files, x, host, cancellationToken);
        result.Append(transactions);
      }

      return result;
    }

    #endregion
  }
}

/*
 * Plans an update against the stored configurations. It removes cache folders of versions no
 * longer offered, then generates transactions for each version's new raw transactions. It
 * refreshes the configuration files at the end, but only if something new was added.
 */
using System;
using System.Linq;
using Transaction = SelreVik.ModStation.Engine.Factory.Model.Transaction;
using Raw = SelreVik.ModStation.Configuration.Model.Raw;


namespace SelreVik.ModStation.Engine.Factory.Model.Update
{
  public static class Transactions
  {
    #region Methods

    public static Engine.Model.Transactions Generate(
      Configuration.Model.Configurations configurations,
      System.Collections.Generic.List<Raw.Transactions> values,
      System.Net.WebClient host,
      System.Threading.CancellationToken cancellationToken)
    {
      bool isAdded = false;
      // One Files instance built with a null version is shared by the generated transactions of
      // every version.
      var installFiles = Files.Generate(null);
      // Removal transactions start the list, so obsolete caches are cleared before any new work.
      var transactions = Transactions.ObsoleteConfigurations.Generate(configurations, values, host, cancellationToken);

      foreach (var x in Factory.Model.Transactions.Sort(values))
      {
        var rawTransactions = SelectNewTransactions(configurations, x);

        // A version's file transactions come before its generated ones; isAdded records that at
        // least one version had something new.
        if (rawTransactions.Count > 0)
        {
          isAdded = true;
          transactions.Append(Transaction.File.Transactions.Generate(rawTransactions.Version, host, cancellationToken));
          transactions.Append(Factory.Model.Transactions.Generate(installFiles, rawTransactions, host, cancellationToken));
        }
      }

      // The configurations file transaction is appended once, at the end, and only when some
      // version added transactions.
      if (isAdded)
      {
        transactions.Append(Transaction.File.Configurations.Generate(host, cancellationToken));
      }

      return transactions;
    }

    /// <summary>
    /// Count is how many transactions the stored configuration of that version already has, or 0
    /// when none is stored; it goes with the raw set to the Raw.Transactions constructor.
    /// </summary>
    private static Raw.Transactions SelectNewTransactions(
      Configuration.Model.Configurations configurations,
      Raw.Transactions rawTransactions)
    {
      int count =
        configurations.TryGetValue(rawTransactions.Version, out var configuration)
        ? configuration.Transactions.Count
        : 0;

      return new Raw.Transactions(rawTransactions, count);
    }

    #endregion

    #region Nested

    private static class ObsoleteConfigurations
    {
      #region Methods

      public static Engine.Model.Transactions Generate(
        Configuration.Model.Configurations configurations,
        System.Collections.Generic.List<Raw.Transactions> values,
        System.Net.WebClient host,
        System.Threading.CancellationToken cancellationToken)
      {
        var result = new Engine.Model.Transactions();
        var obsoleteConfigurations = Select(configurations, values);

        // Each obsolete version gets one Remove transaction for its cache folder.
        foreach (var x in obsoleteConfigurations)
        {
          string path = Configuration.Storage.Raw.Storage.Cache.Combine(x.Version);
          var transaction = Transaction.Remove.Generate(default, path, default, host, cancellationToken);
          result.Append(transaction);
        }

        return result;
      }

      /// <summary>
      /// Selects the stored configurations whose version is absent from values; e.g. stored {A,B}
      /// with values {B,C} selects A.
      /// </summary>
      private static System.Collections.Generic.List<Configuration.Model.Configuration> Select(
        Configuration.Model.Configurations configurations,
        System.Collections.Generic.List<Raw.Transactions> values)
      {
        var currentVersions = new System.Collections.Generic.HashSet<string>((
          from x in values
          select x.Version));

        var result = new System.Collections.Generic.List<Configuration.Model.Configuration>();

        foreach (var x in configurations.Values)
        {
          if (currentVersions.Contains(x.Version) == false)
          {
            result.Add(x);
          }
        }

        return result;
      }

      #endregion
    }

    #endregion
  }
}

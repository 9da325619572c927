/*
 * Picks at most one extra file and queues a copy of it from the cache into the client folder,
 * chosen by which complete-set modifications are enabled.
 */
using System.Linq;


namespace SelreVik.ModStation.Engine.Factory.Model.Install
{
  public static partial class Transaction
  {
    public static class Additions
    {
      #region Fields

      /// <summary>
      /// Label passed to the copy transaction where other transactions get a modification name.
      /// </summary>
      private const string Name = "Additions";

      #endregion

      #region Methods

      public static void Generate(
        string url,
        string cachePath,
        string clientPath,
        Configuration.Model.Additions additions,
        System.Collections.Generic.Dictionary<string, Modification.Model.Modification> modifications,
        Engine.Model.Transactions transactions,
        System.Threading.CancellationToken cancellationToken)
      {
        if (additions != null)
        {
          // These are the complete-set names that are also enabled modifications; e.g. complete
          // set {A,B,C} with A and C enabled gives {A,C}.
          var completeSetKeys = new System.Collections.Generic.HashSet<string>(
            additions.CompleteSet.Intersect(modifications.Keys));

          foreach (var x in additions.Values)
          {
            var modificationNames = completeSetKeys;

            // Only an exact set match counts, so an addition for {A,C} is skipped when {A,B,C} are
            // enabled; the break stops at the first match.
            if (x.ModificationNames.SetEquals(modificationNames))
            {
              var source = Dravaza.Factory.Path.Combine(cachePath, x.From);
              var target = Dravaza.Factory.Path.Combine(clientPath, x.To);
              var transaction = Factory.Model.Transaction.Copy.Generate(source, target, 0, 0, Name, cancellationToken);
              transactions.Append(transaction);
              Dravaza.Logger.Log($"Addition: '{x.From}'");

              break;
            }
          }
        }
      }

      #endregion
    }
  }
}

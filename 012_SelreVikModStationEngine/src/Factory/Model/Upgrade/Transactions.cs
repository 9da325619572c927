/*
 * Wraps a single application upgrade download, built by Transaction.Upgrade, in a transactions
 * collection so that it can run like any other batch. The first overload takes the URL, size and
 * target path from the upgrade record and passes them to the second.
 */
using System.Net;
using T = System.Threading.CancellationToken;
using EngineTransactions = SelreVik.ModStation.Engine.Model.Transactions;

namespace SelreVik.ModStation.Engine.Factory.Model.Upgrade
{
    public static class Transactions
    {
        public static EngineTransactions Generate(Dravaza.Application.Model.Upgrade upgrade, WebClient host, T cancellationToken)
        {
            return Generate(upgrade.Url, upgrade.Size, upgrade.Path, host, cancellationToken);
        }

        public static EngineTransactions Generate(string url, long size, string path, WebClient host, T cancellationToken)
        {
            var appendTransactions = new EngineTransactions();
            var transaction = Factory.Model.Transaction.Upgrade.Generate(url, size, path, host, cancellationToken);
            appendTransactions.Append(transaction);
            return appendTransactions;
        }
    }
}

/*
 * Plans engine transactions from one version's raw transaction list and orders several versions'
 * lists into chains. Generate walks records from last to first and keeps only the latest record
 * for each path. Each kept record goes through Transaction.Generate against the shared files set,
 * and the result is reversed back into forward order. Sort moves lists out of the input so that
 * each list comes after the list whose Version equals its From.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RawTransactions = SelreVik.ModStation.Configuration.Model.Raw.Transactions;
using EngineTransactions = SelreVik.ModStation.Engine.Model.Transactions;
using EngineFiles = SelreVik.ModStation.Engine.Model.Files;
using System.Net;
using T = System.Threading.CancellationToken;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Transactions
    {
        public static EngineTransactions Generate(EngineFiles files, RawTransactions rawTransactions, WebClient host, T cancellationToken)
        {
            var set = new HashSet<string>();
            var transactions = new EngineTransactions();
            // Walking backwards lets the last record for a path win. For [A: x, B: y, C: x], C and
            // B are generated, A is skipped, and reversing gives B then C.
            for (int i = rawTransactions.Count - 1; i >= 0; i--)
            {
                var rawTransaction = rawTransactions[i];
                try
                {
                    if (set.Contains(rawTransaction.Path))
                    {
                        continue;
                    }
                    var generated = Factory.Model.Transaction.Generate(files, rawTransactions, rawTransaction, null, host, cancellationToken);
                    transactions.Append(generated);
                    set.Add(rawTransaction.Path);
                }
                catch (Exception ex)
                {
                    // Any failure is wrapped with the record's timestamp and path and rethrown,
                    // which stops the whole batch.
                    throw new InvalidTransaction(rawTransaction.Timestamp, rawTransaction.Path, ex);
                }
            }
            transactions.Reverse();
            return transactions;
        }

        public static List<RawTransactions> Sort(List<RawTransactions> transactions)
        {
            var destination = new List<RawTransactions>();
            // The input list is emptied as it is processed, so callers must not expect to reuse
            // it.
            while (transactions.Count > 0)
            {
                Displace(transactions.First(), transactions, destination);
            }
            return destination;
        }

        static void Displace(RawTransactions value, List<RawTransactions> source, List<RawTransactions> destination)
        {
            // Removing the value before recursing means each list is placed only once, and a cycle
            // of From links ends.
            source.Remove(value);
            if (!string.IsNullOrEmpty(value.From))
            {
                var next = source.Where(item => item.Version == value.From).FirstOrDefault();
                if (next != null)
                {
                    // The predecessor chain is placed first. For [v3 from v2, v1, v2 from v1], the
                    // result is v1, v2, v3.
                    Displace(next, source, destination);
                }
            }
            destination.Add(value);
        }
    }
}

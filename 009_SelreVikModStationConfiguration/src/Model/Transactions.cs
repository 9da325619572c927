/*
 * List of transactions with a From value. Clone copies each entry through Transaction.Clone, so
 * subtypes and timestamps survive. Model.Configurations compares Count with an index's transaction
 * number.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.Configuration.Model
{
    public class Transactions: List<Transaction.Transaction>
    {
        public string From { get; set; }

        public object Clone()
        {
            var result = new Transactions
            {
                From = From
            };

            foreach(var transaction in this)
            {
                result.Add((Transaction.Transaction) transaction.Clone());
            }

            return result;
        }
    }
}

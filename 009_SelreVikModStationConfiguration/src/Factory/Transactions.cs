/*
 * Converts whole transaction lists by running each element through Transaction.Generate and adding
 * the results in enumeration order. Reading a raw list stamps the list's From onto every model
 * transaction. Writing from a configuration copies the configuration's Version and the
 * transactions' From onto the raw list. A null input gives a null result, not an empty list.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using Model.Transaction;

    using Raw = Model.Raw.Transaction;

    public static class Transactions
    {
        public static Model.Transactions Generate(Model.Raw.Transactions rawTransactions)
        {
            Model.Transactions transactions = null;
            if (rawTransactions != null)
            {
                transactions = new Model.Transactions
                {
                    From = rawTransactions.From
                };

                foreach (Raw.Transaction rawTransaction in rawTransactions)
                {
                    // Each transaction takes From from the enclosing list, because the raw items
                    // carry none.
                    Model.Transaction.Transaction transaction = Transaction.Generate(rawTransaction, transactions.From);
                    transactions.Add(transaction);
                }
            }
            return transactions;
        }

        public static Model.Raw.Transactions Generate(Model.Configuration configuration)
        {
            Model.Raw.Transactions transactions = null;
            // A null configuration or a configuration without transactions gives null.
            if (configuration?.Transactions != null)
            {
                transactions = new Model.Raw.Transactions
                {
                    Version = configuration.Version,
                    From    = configuration.Transactions.From
                };

                foreach (Model.Transaction.Transaction transaction in configuration.Transactions)
                {
                    Raw.Transaction rawTransaction = Transaction.Generate(transaction);
                    transactions.Add(rawTransaction);
                }
            }
            return transactions;
        }
    }
}

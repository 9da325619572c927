/*
 * List of transactions that keeps running Size and DownloadSize totals as items are appended.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System.Collections.Generic;

    public class Transactions: List<Transaction>
    {
        #region Construction

        public Transactions()
        {
        }

        public Transactions(Transaction transaction)
        {
            // A null argument leaves the list empty, so new Transactions(null) acts like the empty
            // constructor.
            this.Append(transaction);
        }

        public Transactions(Transaction transaction1, Transaction transaction2)
        {
            this.Append(transaction1);
            this.Append(transaction2);
        }

        #endregion

        #region Properties

        public long Size { get; set; }

        public long DownloadSize { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// Appending transactions of sizes 10 and 20 makes Size 30. The base Add, AddRange and
        /// Remove bypass the totals, so only Append keeps them consistent.
        /// </summary>
        public void Append(Transaction transaction)
        {
            if (transaction != null)
            {
                this.Add(transaction);
                this.Size += transaction.Size;
                this.DownloadSize += transaction.DownloadSize;
            }
        }

        public void Append(Transactions transactions)
        {
            if (transactions != null)
            {
                this.AddRange(transactions);
                // Adds the other list's stored totals rather than summing its items, so the result
                // is right only when that list was filled with Append.
                this.Size += transactions.Size;
                this.DownloadSize += transactions.DownloadSize;
            }
        }

        #endregion
    }
}

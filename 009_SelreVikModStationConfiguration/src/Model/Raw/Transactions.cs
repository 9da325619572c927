/*
 * List of raw transactions carrying Version and From attributes, with deep cloning, ordered
 * equality and an XOR hash. The index constructor copies the header and clones only the tail from
 * startIndex on. For example, startIndex 2 on five entries keeps entries 2 to 4. Types holds the
 * base type and its four subclasses in one static array.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Transactions : List<Transaction.Transaction>, ICloneable
    {
        public Transactions()
        {
        }

        public Transactions(string version, string from = null)
        {
            this.Version = version;
            this.From = from;
        }

        public Transactions(Transactions transactions, int startIndex)
        {
            this.Version = transactions.Version;
            this.From = transactions.From;
            // A startIndex at or beyond Count copies nothing, while a negative one throws from the
            // list indexer.
            for (int index = startIndex; index < transactions.Count; ++index)
            {
                // Each element is cloned, so the new list shares no transaction objects with the
                // source.
                this.Add((Transaction.Transaction)transactions[index].Clone());
            }
        }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Version { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string From { get; set; }

        public object Clone()
        {
            var rawTransactions = new Transactions
            {
                Version = this.Version,
                From    = this.From,
            };

            foreach (var rawTransaction in this)
            {
                rawTransactions.Add((Transaction.Transaction)rawTransaction.Clone());
            }

            return rawTransactions;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var transactions = obj as Transactions;
            if (transactions == null)
            {
                return false;
            }

            if (transactions.From != this.From)
            {
                return false;
            }

            if (transactions.Version != this.Version)
            {
                return false;
            }

            if (transactions.Count != this.Count)
            {
                return false;
            }

            // Order matters: the same transactions in another order compare unequal. Each pair is
            // compared with Transaction.Equals, which looks at timestamp and path.
            for (int index = 0; index < this.Count; index++)
            {
                if (!this[index].Equals(transactions[index]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // A null Version or From hashes as int.MaxValue. Element hashes are XORed, so the hash
            // ignores order even though Equals does not, which still keeps equal lists hashing
            // alike.
            int hashCode = (this.Version?.GetHashCode() ?? int.MaxValue) ^ (this.From?.GetHashCode() ?? int.MaxValue);
            foreach (var transaction in this)
            {
                hashCode ^= transaction.GetHashCode();
            }

            return hashCode;
        }

        #region Specific Types

        public static System.Type[] Types = new System.Type[]
        {
            typeof(Transaction.Transaction),
            typeof(Transaction.Copy),
            typeof(Transaction.Load),
            typeof(Transaction.Move),
            typeof(Transaction.Remove),
        };

        #endregion // Specific Types
    }
}

/*
 * Set of transaction target paths; a null transaction or a path already present makes Add return
 * false, and the default string comparer is case-sensitive.
 */
namespace SelreVik.ModStation.Engine.Model
{
    using System.Collections.Generic;

    public class Files: HashSet<string>
    {
        public bool Add(Transaction transaction)
        {
            var result = transaction != null;
            if (result)
            {
                result = this.Add(transaction.Path);
            }
            return result;
        }

        public bool Remove(Transaction transaction)
        {
            var result = transaction != null;
            if (result)
            {
                result = this.Remove(transaction.Path);
            }
            return result;
        }
    }
}

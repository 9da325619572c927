/*
 * Checks that a version's transactions were loaded, carry the expected version and hold as many
 * entries as the index recorded.
 */
namespace SelreVik.ModStation.Configuration.Verifier
{
    using Dravaza;
    using Model = SelreVik.ModStation.Configuration.Model;

    public static class Transactions
    {
        public static void Verify(string version, int count, Model.Raw.Transactions transactions)
        {
            if (transactions == null)
            {
                throw new FileNotFound(".Transactions");
            }
            if (transactions.Version != version)
            {
                throw new VersionBroken(".Transactions", version, transactions.Version);
            }
            // For example, a recorded count of 3 against two loaded entries throws
            // CountBroken(".Transactions", 3, 2).
            if (transactions.Count != count)
            {
                throw new CountBroken(".Transactions", count, transactions.Count);
            }

        }
    }
}

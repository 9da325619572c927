/*
 * Exception for a broken transactions file, formatted with ".Transactions" first and then the
 * version, optionally wrapping a cause.
 */
namespace SelreVik.ModStation.Configuration
{
    using global::System;

    public class TransactionsBroken : Exception
    {
        public TransactionsBroken(string version, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Configurations.Error.TransactionBroken.Format", ".Transactions", version), innerException)
        {
        }
    }
}

/*
 * Exception for a transaction rejected at a path; the date is formatted with the current culture's
 * ToString.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class InvalidTransaction: Exception
    {
        public InvalidTransaction(DateTime dateTime, string path, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.InvalidTransaction.Format", dateTime.ToString(), path), innerException)
        {
        }
    }
}

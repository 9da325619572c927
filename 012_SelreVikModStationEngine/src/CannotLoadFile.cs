/*
 * Exception for a failed download; its message is built from a format key, the source address and
 * the target path.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class CannotLoadFile: Exception
    {
        public CannotLoadFile(string from, string to, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.CannotLoadFile.Format", from, to), innerException)
        {
        }
    }
}

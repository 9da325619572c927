/*
 * Exception for a failed archive extraction; its message is built from a format key, the archive
 * path and the target folder.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class CannotUnpackFile: Exception
    {
        public CannotUnpackFile(string from, string to, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.CannotUnpackFile.Format", from, to), innerException)
        {
        }
    }
}

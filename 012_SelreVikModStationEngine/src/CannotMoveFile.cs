/*
 * Exception for a failed file move; its message is built from a format key and the source and
 * target paths.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class CannotMoveFile: Exception
    {
        public CannotMoveFile(string from, string to, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.CannotMoveFile.Format", from, to), innerException)
        {
        }
    }
}

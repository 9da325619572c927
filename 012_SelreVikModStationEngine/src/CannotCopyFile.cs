/*
 * Exception for a failed file copy; its message is built from a format key and the source and
 * target paths.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class CannotCopyFile: Exception
    {
        public CannotCopyFile(string from, string to, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.CannotCopyFile.Format", from, to), innerException)
        {
        }
    }
}

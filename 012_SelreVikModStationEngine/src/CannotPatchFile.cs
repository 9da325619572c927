/*
 * Exception for a failed patch run; its message is built from a format key and the patch file
 * path.
 */
namespace SelreVik.ModStation.Engine
{
    using System;

    public class CannotPatchFile: Exception
    {
        public CannotPatchFile(string patch, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.CannotPatchFile.Format", patch), innerException)
        {
        }
    }
}

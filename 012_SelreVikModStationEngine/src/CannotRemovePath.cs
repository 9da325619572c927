/*
 * Exception for a path that could not be removed; because it derives from IOException, handlers
 * that catch IOException also catch it.
 */
namespace SelreVik.ModStation.Engine
{
    using System;
    using System.IO;

    public class CannotRemovePath: IOException
    {
        public CannotRemovePath(string path, Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.CannotRemovePath.Format", path), innerException)
        {
        }
    }
}

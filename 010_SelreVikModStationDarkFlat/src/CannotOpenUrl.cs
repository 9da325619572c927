/*
 * Exception for a path that cannot be opened, with its message formatted from a resource key and
 * the path.
 */
using System;

namespace SelreVik.ModStation.DarkFlat
{
    public class CannotOpenUrl : Exception
    {
        public CannotOpenUrl(string path, Exception innerException = null) : base(Dravaza.Exception.Format("ModStation.Modifications.Url.Error.CannotOpen.Format", path), innerException) { }
    }
}

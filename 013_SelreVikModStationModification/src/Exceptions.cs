/*
 * Exception types for mod install and restore failures: each builds its message from a resource
 * key and the path, and keeps the cause as the inner exception.
 */
namespace SelreVik.ModStation.Modification
{
    public class CannotInstall : System.Exception
    {
        public CannotInstall(string path, System.Exception innerException = null)
        : base(Dravaza.Exception.Format("ModStation.Modifications.Error.CannotInstall.Format", path), innerException)
        {
        }
    }

    /// <summary>
    /// Derives from DirectoryNotFoundException, so handlers that catch that type also catch this
    /// one.
    /// </summary>
    public class CannotRestore : System.IO.DirectoryNotFoundException
    {
        public CannotRestore(string path, System.Exception exception)
            : base(Dravaza.Exception.Format("ModStation.Modifications.Error.CannotRestore.Format", path), exception)
        {
        }
    }
}

/*
 * Exception types whose messages come from localized format texts through Exception.Format, keyed
 * as "Dravaza.Error.<Name>.Format" and filled with the given path, key or url. Without a localized
 * text, the message is the key followed by the values. Each type passes an optional inner
 * exception to its base. FileNotFound derives from System.IO.FileNotFoundException and
 * AccessDenied from System.UnauthorizedAccessException, so handlers that catch those base types
 * also catch these two.
 */
namespace Dravaza
{
  public class CannotDetectVersion : System.Exception
  {
    /// <summary>
    /// Example with no Lookup set: new CannotDetectVersion("C:\Game", "AppState.buildid") gets the
    /// message "Dravaza.Error.CannotDetectVersion.Format: C:\Game, AppState.buildid".
    /// </summary>
    public CannotDetectVersion(string path, string key, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.CannotDetectVersion.Format", path, key), innerException)
    {
    }
  }

  public class CannotDetectRealm : System.Exception
  {
    public CannotDetectRealm(string path, string key, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.CannotDetectRealm.Format", path, key), innerException)
    {
    }
  }

  public class InvalidPath : System.Exception
  {
    public InvalidPath(string path, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.InvalidPath.Format", path), innerException)
    {
    }
  }

  public class FileNotFound : System.IO.FileNotFoundException
  {
    public FileNotFound(string path, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.FileNotFound.Format", path), innerException)
    {
    }
  }

  public class CannotLoadFile : System.Exception
  {
    public CannotLoadFile(string path, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.CannotLoadFile.Format", path), innerException)
    {
    }
  }

  public class CannotSaveFile : System.Exception
  {
    public CannotSaveFile(string path, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.CannotSaveFile.Format", path), innerException)
    {
    }
  }

  public class CannotDeleteFolder : System.Exception
  {
    public CannotDeleteFolder(string path, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.CannotDeleteFolder.Format", path), innerException)
    {
    }
  }

  public class CannotDownloadFile : System.Exception
  {
    public CannotDownloadFile(string url, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.CannotDownloadFile.Format", url), innerException)
    {
    }
  }

  public class AccessDenied : System.UnauthorizedAccessException
  {
    public AccessDenied(string path, System.Exception innerException = null)
      : base(Exception.Format("Dravaza.Error.AccessDenied.Format", path), innerException)
    {
      // The raw path is also kept in Path, so callers can read it without parsing the localized
      // message.
      Path = path;
    }

    public string Path { get; }
  }

  public class CancelledByUser : System.Exception
  {
    /// <summary>
    /// This uses Message rather than Format because there is no value to fill in. Without a lookup,
    /// the message is the key itself.
    /// </summary>
    public CancelledByUser()
      : base(Exception.Message("Dravaza.Error.CancelledByUser.Message"))
    {
    }
  }
}

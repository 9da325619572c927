/*
 * Read-only lookup of clients keyed by their exact Path string, compared case-sensitively; the
 * first client seen for a path is kept and later ones are skipped.
 */
using System;
using System.Collections.Generic;


namespace Dravaza.Model
{
  public class Clients
  {
    private Dictionary<string, Client> clients = new Dictionary<string, Client>();

    public Clients(IEnumerable<Client> values)
    {
      // An exception while filling, such as a null client or path, is logged and ends the fill,
      // keeping clients added before it.
      try
      {
        foreach (Client value in values)
        {
          if (!clients.ContainsKey(value.Path))
          {
            clients.Add(value.Path, value);
          }
        }
      }
      catch (System.Exception exception)
      {
        Logger.Log(exception);
      }
    }

    public Client this[string path]
    {
      get
      {
        if (!string.IsNullOrEmpty(path))
        {
          Client client = null;

          if (!clients.TryGetValue(path, out client))
          {
            return null;
          }

          return client;
        }

        return null;
      }
    }

    public IEnumerable<string> Keys
    {
      get
      {
        return clients.Keys;
      }
    }

    public IEnumerable<Client> Values
    {
      get
      {
        return clients.Values;
      }
    }
  }
}

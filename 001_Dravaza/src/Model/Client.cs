/*
 * Mutable record of one detected client installation. The copy constructor copies the strings,
 * gives the copy its own Executables list of cloned items and shallow clones of Runner and
 * Extensions, and needs all three non-null; the copy starts inactive with no subscribers. IsActive
 * raises IsActiveChanged only when the value really changes.
 */
using System;

namespace Dravaza.Model
{
  public class Client
  {
    public Client() {}

    public Client(Client client)
    {
      this.Abbreviation = client.Abbreviation;
      this.Platform     = client.Platform;
      this.Version      = client.Version;
      this.Realm        = client.Realm;
      this.Path         = client.Path;
      this.Executables  = (Executables)client.Executables.Clone();
      this.Runner       = (Executable)client.Runner.Clone();
      this.Extensions   = (Extensions)client.Extensions.Clone();
    }

    public string Abbreviation { get; set; }

    public string Platform { get; set; }
    
    public string Version { get; set; }
    
    public string Realm { get; set; }

    public string Path { get; set; }

    public Executables Executables { get; set; }

    public Executable Runner { get; set; }

    public Extensions Extensions { get; set; }

    private bool isActive;

    public bool IsActive
    {
      get
      {
        return this.isActive;
      }
      set
      {
        if (this.isActive != value)
        {
          this.isActive = value;

          this.IsActiveChanged?.Invoke(this, value);
        }
      }
    }

    public event EventHandler<bool> IsActiveChanged;
  }
}

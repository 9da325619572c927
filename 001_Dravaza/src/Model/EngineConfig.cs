/*
 * Plain settings holder carrying only a realm string.
 */
namespace Dravaza.Model
{
  public class EngineConfig
  {
    public string Realm { get; set; }
  }
}

/*
 * The game center counts as installed when the wgc_id value read from program data is neither null
 * nor empty.
 */
namespace Dravaza
{
  public static class GameCenter
  {
    public static string Id
    {
      get
      {
        return Storage.ProgramData.DravazaNet.GameCenter.data.wgc_id.Value;
      }
    }

    public static bool IsInstalled
    {
      get
      {
        return !string.IsNullOrEmpty(GameCenter.Id);
      }
    }
  }
}

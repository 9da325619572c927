/*
 * Returns the Game Center installation id, or null when it is not installed so that Meta leaves
 * out wgc.
 */
namespace Dravaza.CAT.Factory
{
    public static class GameCenter
    {
        public static Model.GameCenter Generate()
        {
            if (!Dravaza.GameCenter.IsInstalled)
            {
                return null;
            }

            return new Model.GameCenter()
            {
                installation_id = Dravaza.GameCenter.Id
            };
        }
    }
}

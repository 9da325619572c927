/*
 * Move transaction kind, a Copy subtype with no added members, told apart only by type.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw.Transaction
{
    public class Move : Copy
    {
    }
}

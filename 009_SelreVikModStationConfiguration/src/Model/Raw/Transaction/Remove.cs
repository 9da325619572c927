/*
 * Remove transaction kind, carrying only the base Transaction fields and told apart by type.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw.Transaction
{
    public class Remove : Transaction
    {
    }
}

/*
 * Copy transaction kind, identical to Load in data and told apart only by type.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw.Transaction
{
    public class Copy : Load
    {
    }
}

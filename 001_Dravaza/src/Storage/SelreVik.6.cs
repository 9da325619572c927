/*
 * Short game tag copied into every Client the GameCenter loader builds.
 */
namespace Dravaza.Storage
{
    public static partial class SelreVik
    {
        public const string Abbreviation = "WOWS";
    }
}

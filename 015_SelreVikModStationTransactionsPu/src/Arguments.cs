/*
 * Holds the parsed command-line settings: the target path and which attributes to regenerate, with
 * the all flag folded into each individual flag at construction.
 */
namespace SelreVik.ModStation.Transactions.Putty
{
    public class Arguments
    {
        public Arguments(string path, bool makeAll, bool makeId, bool makeDateTime, bool makeSize)
        {
            Path = path;
            MakeId = (makeAll || makeId);
            MakeDateTime = (makeAll || makeDateTime);
            MakeSize = (makeAll || makeSize);
        }

        public string Path { get; private set; }
        public bool MakeId { get; private set; }
        public bool MakeDateTime { get; private set; }
        public bool MakeSize { get; private set; }
    }
}

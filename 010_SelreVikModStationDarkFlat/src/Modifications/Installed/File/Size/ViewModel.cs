/*
 * Holds the expected and actual size of one listed file; an expected size of 0 marks a file with
 * no expected entry.
 */
namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.File.Size
{
    public class ViewModel
    {
        public ViewModel(long expected, long actual)
        {
            Expected = expected;
            Actual = actual;
        }

        public long Expected { get; protected set; }
        public long Actual { get; protected set; }
    }
}

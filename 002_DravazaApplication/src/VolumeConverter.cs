namespace Dravaza.Application
{
    /// <summary>
    /// A size in the largest unit that keeps it at 1 or more, e.g. 1536 bytes is 1.5 KB.
    /// </summary>
    public class VolumeConverter
    {
        static readonly string[] Units = { "B", "KB", "MB", "GB", "TB" };

        double value;
        int unit;

        public static VolumeConverter FromBytes(long bytes)
        {
            var volume = new VolumeConverter { value = bytes };

            while (volume.value >= 1024 && volume.unit < Units.Length - 1)
            {
                volume.value /= 1024;
                ++volume.unit;
            }

            return volume;
        }

        public static VolumeConverter FromKiloBytes(long kiloBytes) => FromBytes(kiloBytes * 1024);

        public string ToString(string format) => value.ToString(format) + " " + Units[unit];

        public string ToString(int decimals) => ToString("F" + decimals);
    }
}

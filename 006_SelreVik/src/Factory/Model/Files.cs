/*
 * Converts in both directions between the serializable list of File entries and the dictionary
 * model that maps names to sizes.
 */
namespace SelreVik.Factory.Model
{
    using System.Collections.Generic;
    using System.Linq;

    using Raw = SelreVik.Model;

    using SelreVik.Model.Raw;

    public static class Files
    {
        public static Raw.Files Generate(IEnumerable<File> rawFiles)
        {
            Raw.Files files = new Raw.Files();

            // A null list yields an empty dictionary, not null.
            if (rawFiles != null)
            {
                foreach (File rawFile in rawFiles)
                {
                    // Add throws on a repeated or null name, so such a list aborts the whole
                    // conversion.
                    files.Add(rawFile.Name, rawFile.Size);
                }
            }

            return files;
        }

        public static List<File> Generate(Raw.Files files)
        {
            List<File> rawFiles = null;

            // A null dictionary yields null, while an empty one yields an empty list.
            if (files != null)
            {
                rawFiles = new List<File>();
                // Entries are sorted by name with the default string comparer, so the output order
                // does not depend on dictionary order.
                foreach (var kvp in files.OrderBy(x => x.Key))
                {
                    rawFiles.Add(new File { Name = kvp.Key, Size = kvp.Value });
                }
            }

            return rawFiles;
        }
    }
}

/*
 * Builds the modification set from raw lists and flattens it back. The timestamped overload does
 * the work: the parameterless and list-only overloads call it with the current UTC time. It pairs
 * the expected files, stored with the set, with the actual files, read separately, in one
 * FileCollection. Each raw entry passes through the single-modification factory.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelreVik.ModStation.Modification.Factory.Model
{
    public static class Modifications
    {
        public static SelreVik.ModStation.Modification.Model.Modifications Generate()
        {
            return Generate(System.DateTime.UtcNow);
        }

        public static SelreVik.ModStation.Modification.Model.Modifications Generate(List<SelreVik.Model.Raw.Modification> rawModel)
        {
            return Generate(System.DateTime.UtcNow, rawModel, null, null);
        }

        public static SelreVik.ModStation.Modification.Model.Modifications Generate(System.DateTime timestamp, 
                                                     List<SelreVik.Model.Raw.Modification> rawModel = null,
                                                     List<SelreVik.Model.Raw.File> rawExpectedFiles = null,
                                                     List<SelreVik.Model.Raw.File> rawActualFiles = null)
        {
            var model = new SelreVik.ModStation.Modification.Model.Modifications
            {
                Timestamp = timestamp,
                Files = new SelreVik.ModStation.Modification.Model.Modifications.FileCollection
                {
                    Expected = SelreVik.Factory.Model.Files.Generate(rawExpectedFiles),
                    Actual = SelreVik.Factory.Model.Files.Generate(rawActualFiles),
                },
            };
            if (rawModel != null)
            {
                foreach (var rawData in rawModel)
                {
                    // An entry equal to one already added is dropped by the underlying HashSet.
                    model.Add(Factory.Model.Modification.Generate(rawData));
                }
            }
            return model;
        }

        public static List<SelreVik.Model.Raw.Modification> Generate(SelreVik.ModStation.Modification.Model.Modifications model)
        {
            // Stays null for a null or empty set, so callers get null rather than an empty list.
            List<SelreVik.Model.Raw.Modification> rawModel = null;
            if (model?.Count > 0)
            {
                rawModel = new List<SelreVik.Model.Raw.Modification>();
                
                //
                // Sort for serialization
                //
                foreach (var modification in model.OrderBy(x => x.Name))
                {
                    // Because of the name ordering, equal sets produce raw lists in the same
                    // order.
                    rawModel.Add(Factory.Model.Modification.Generate(modification));
                }
            }
            return rawModel;
        }
    }
}

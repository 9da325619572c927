/*
 * Converts one modification between its stored raw form, where transactions are strings, and the
 * in-memory model, where they are integers. Generate is overloaded by direction. The nested
 * Package class turns the package's file list into a semicolon-joined string of transaction
 * numbers and back, and both outer methods use it for the package field.
 */
using System.Linq;

namespace SelreVik.ModStation.Modification.Factory.Model
{
    public static class Modification
    {
        public static SelreVik.Model.Raw.Modification Generate(SelreVik.ModStation.Modification.Model.Modification model)
        {
            if (model == null) 
                return null;

            // The default transaction 0 is written as a null patch field, so an unpatched
            // modification stores no patch value.
            return new SelreVik.Model.Raw.Modification
            {
                Name = model.Name,
                Enabled = Dravaza.Factory.Attribute.Boolean.Generate(model.Enabled),
                PackageTransactions = Package.Generate(model.Package),
                PatchTransaction = model.Patch.Transaction == SelreVik.ModStation.Modification.Model.Modification.DefaultTransaction ? null : model.Patch.Transaction.ToString(),
            };
        }
        public static SelreVik.ModStation.Modification.Model.Modification Generate(SelreVik.Model.Raw.Modification rawModel)
        {
            if (rawModel == null)
                return null;

            return new SelreVik.ModStation.Modification.Model.Modification
            {
                Name = rawModel.Name,
                Enabled = Dravaza.Factory.Attribute.Boolean.Generate(rawModel.Enabled),
                Package = Package.Generate(rawModel.PackageTransactions),
                Patch = new SelreVik.ModStation.Modification.Model.Modification.File
                {
                    Transaction = string.IsNullOrEmpty(rawModel.PatchTransaction) ? SelreVik.ModStation.Modification.Model.Modification.DefaultTransaction : int.Parse(rawModel.PatchTransaction)
                },
            };
        }

        public static class Package
        {
            public static SelreVik.ModStation.Modification.Model.Modification.Files Generate(string rawTransactions)
            {
                var model = new SelreVik.ModStation.Modification.Model.Modification.Files();
                if (!string.IsNullOrEmpty(rawTransactions))
                {
                    // For "3;7" this yields two files with transactions 3 and 7. Any piece that is
                    // not an integer, including the empty piece in "3;;7", makes int.Parse throw.
                    foreach (var transaction in rawTransactions.Split(new char[] { ';' }))
                    {
                        model.Add(new SelreVik.ModStation.Modification.Model.Modification.File
                            {
                                Transaction = int.Parse(transaction),
                            });
                    }
                }
                return model;
            }

            public static string Generate(SelreVik.ModStation.Modification.Model.Modification.Files package)
            {
                // A null or empty package gives null rather than an empty string, which matches
                // the null-or-empty check on the way in.
                if (package?.Count > 0)
                {
                    var transaction = package.Select(file => file.Transaction.ToString());
                    return string.Join(";", transaction);
                }
                return null;
            }
        }
    }
}

/*
 * Converts single transactions between the raw form and the model form in both directions. Each
 * public Generate looks up a handler by the argument's exact runtime type and calls it. The
 * handler casts to the concrete class and copies fields across, normalising ids and sizes on the
 * way. Copy, Move and Load map field for field, while Remove keeps fewer fields. The nested Id
 * class turns string ids into ints and back, with zero meaning no id.
 */
using System.Collections.Generic;
using SelreVik.ModStation.Configuration.Model.Transaction;

namespace SelreVik.ModStation.Configuration.Factory
{
    using Raw = Model.Raw.Transaction;
    using Model = Model.Transaction;

    public static class Transaction
    {
        /// <summary>
        /// The from argument is the source name that the model's From takes for Copy and Move.
        /// </summary>
        private delegate Model.Transaction
            GeneratorHandler(Raw.Transaction rawTransaction, string from);

        private delegate Raw.Transaction
            RawGeneratorHandler(Model.Transaction transaction);

        /// <summary>
        /// Copy, Move, Load and Remove each have two overloads, and the delegate type decides which
        /// one each entry binds: here the (raw, from) overloads, and in RawGenerator the model
        /// overloads.
        /// </summary>
        private static readonly Dictionary<System.Type, GeneratorHandler> Generator = new Dictionary<System.Type, GeneratorHandler>
        {
            [typeof(Raw.Copy)]   = Copy,
            [typeof(Raw.Move)]   = Move,
            [typeof(Raw.Load)]   = Load,
            [typeof(Raw.Remove)] = Remove
        };

        private static readonly Dictionary<System.Type, RawGeneratorHandler> RawGenerator = new Dictionary<System.Type, RawGeneratorHandler>
        {
            [typeof(Model.Copy)]   = Copy,
            [typeof(Model.Move)]   = Move,
            [typeof(Model.Load)]   = Load,
            [typeof(Model.Remove)] = Remove
        };

        public static Model.Transaction Generate(Raw.Transaction rawTransaction, string from)
        {
            // The key is the exact type, so a subclass of a registered type is not found and the
            // dictionary indexer throws KeyNotFoundException.
            return Generator[rawTransaction.GetType()](rawTransaction, from);
        }

        public static Raw.Transaction Generate(Model.Transaction transaction)
        {
            return RawGenerator[transaction.GetType()](transaction);
        }

        /// <summary>
        /// A non-positive raw size becomes 1, so -5 gives 1 and 3 stays 3. An id that does not
        /// parse as an int becomes 0.
        /// </summary>
        private static Model.Transaction Copy(Raw.Transaction rawTransaction, string from)
        {
            var raw = (Raw.Copy) rawTransaction;
            return new Model.Copy
            {
                From       = from,
                IsRequired = raw.IsRequired,
                Timestamp  = raw.Timestamp,

                Id         = Id.Generate(raw.Id),

                Path       = raw.Path,
                Size       = rawTransaction.Size > 0
                                 ? rawTransaction.Size
                                 : 1
            };
        }

        private static Model.Transaction Move(Raw.Transaction rawTransaction, string from)
        {
            var raw = (Raw.Move) rawTransaction;
            return new Model.Move
            {
                From       = from,
                IsRequired = raw.IsRequired,
                Timestamp  = raw.Timestamp,

                Id         = Id.Generate(raw.Id),

                Path       = raw.Path,
                Size       = rawTransaction.Size > 0
                                 ? rawTransaction.Size
                                 : 1
            };
        }

        /// <summary>
        /// Unlike Copy and Move, Load does not set From, so the from argument is not stored.
        /// </summary>
        private static Model.Transaction Load(Raw.Transaction rawTransaction, string from)
        {
            var raw = (Raw.Load) rawTransaction;
            return new Model.Load
            {
                IsRequired = raw.IsRequired,
                Timestamp  = raw.Timestamp,

                Id         = Id.Generate(raw.Id),

                Path       = raw.Path,
                Size       = rawTransaction.Size > 0
                                 ? rawTransaction.Size
                                 : 1
            };
        }

        /// <summary>
        /// Only Timestamp and Path are taken from the raw Remove; Id and IsRequired are not read,
        /// and Size is always 1.
        /// </summary>
        private static Model.Transaction Remove(Raw.Transaction rawTransaction, string from)
        {
            var raw = (Raw.Remove) rawTransaction;
            return new Model.Remove
            {
                Timestamp = raw.Timestamp,

                Path      = raw.Path,
                Size      = 1
            };
        }

        /// <summary>
        /// The model id goes back through Id.Generate(int), so 0 or a negative id is written as
        /// null. For example, a raw id "abc" read as 0 comes back as null. From is not written on
        /// each raw item; the collection carries it.
        /// </summary>
        private static Raw.Transaction Copy(Model.Transaction transaction)
        {
            var raw = (Model.Copy) transaction;
            return new Raw.Copy
            {
                IsRequired = raw.IsRequired,
                Timestamp  = raw.Timestamp,

                Id         = Id.Generate(raw.Id),

                Path       = raw.Path,
                Size       = raw.Size
            };
        }

        private static Raw.Transaction Move(Model.Transaction transaction)
        {
            var raw = (Model.Move) transaction;
            return new Raw.Move
            {
                IsRequired = raw.IsRequired,
                Timestamp  = raw.Timestamp,

                Id         = Id.Generate(raw.Id),

                Path       = raw.Path,
                Size       = raw.Size
            };
        }
        private static Raw.Transaction Load(Model.Transaction transaction)
        {
            var raw = (Model.Load) transaction;
            return new Raw.Load
            {
                IsRequired = raw.IsRequired,
                Timestamp  = raw.Timestamp,

                Id         = Id.Generate(raw.Id),

                Path       = raw.Path,
                Size       = raw.Size
            };
        }

        /// <summary>
        /// Size is written as 0 here, while reading a Remove always sets Size to 1.
        /// </summary>
        private static Raw.Transaction Remove(Model.Transaction transaction)
        {
            var raw = (Model.Remove) transaction;
            return new Raw.Remove
            {
                Timestamp = raw.Timestamp,

                Id        = Id.Generate(raw.Id),

                Path      = raw.Path,
                Size      = 0
            };
        }

        public static class Id
        {
            public static int Generate(string rawId)
            {
                int id;
                // TryParse fails on null, empty, non-numeric or out-of-range text, and each of
                // these gives 0. For example, "42" gives 42 and "x" gives 0.
                if (!int.TryParse(rawId, out id))
                {
                    return 0;
                }
                return id;
            }

            public static string Generate(int id)
            {
                // Non-positive ids give null, so -3 gives null and 7 gives "7"; this mirrors the
                // parse side, where 0 stands for no id.
                if (id <= 0)
                {
                    return null;
                }
                return id.ToString();
            }
        }
    }
}

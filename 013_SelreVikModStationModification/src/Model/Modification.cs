/*
 * Defines the modification data that install decisions compare. A modification has a name, an
 * enabled flag, a package of files and a patch file. A set of modifications also carries a
 * timestamp and the expected and actual file lists. Equality rests on transaction numbers, not on
 * file paths or sizes. The set caches its XOR hash and names hash, and Equals and the Match
 * methods read those caches, so any change to the set must be followed by NotifyContainerChanged
 * before it is compared. Group and Groups are image items keyed by the constant names.
 */
using System.Collections.Generic;
using System.Linq;
using Dravaza.Control.Model;

namespace SelreVik.ModStation.Modification.Model
{
    public class Group : ImageItem 
    {
        public static class Names
        {
            public const string Home = "Home";
            public const string Crosshair = "Crosshair";
            public const string HudLib = "HudLib";
            public const string ShipIcons = "ShipIcons";
            public const string ShipShell = "ShipShell";
            public const string Other = "Other";
            public const string Port = "Port";
            public const string UInterface = "UI";
        }

        public Group(string key, bool isActive = false)
            : base(key, isActive)
        { }
    }

    public class Groups : ImageItems<Group>
    {
        public Groups()
            : base() { }
    }

    public class Modification : System.ICloneable
    {
        /// <summary>
        /// The transaction value that means no transaction; the raw factory stores it as an absent
        /// patch field.
        /// </summary>
        public const int DefaultTransaction = 0;

        public string Name { get; set; } = null;
        public bool Enabled { get; set; } = false;
        public Files Package { get; set; } = null;
        public File Patch { get; set; } = null;

        //
        // System.ICloneable
        //
        public virtual object Clone()
        {
            // Deep copy: the package files and the patch file are cloned rather than shared.
            return new Modification
            {
                Name = Name,
                Enabled = Enabled,
                Package = (Files)Package.Clone(),
                Patch = (File)Patch.Clone(),
            };
        }

        //
        // File
        //
        public class File : System.ICloneable
        {
            public string Path { get; set; } = null;
            public long Size { get; set; } = 0;
            public int Transaction { get; set; } = DefaultTransaction;

            //
            // System.ICloneable
            //
            public virtual object Clone()
            {
                // A shallow copy suffices because every property is a string or a value type.
                return MemberwiseClone();
            }

            //
            // object
            //
            public override bool Equals(object obj)
            {
                // Two files are equal when their transactions are equal, whatever their Path and
                // Size.
                var to = obj as File;
                if (to == null)
                    return false;

                return Transaction == to.Transaction;
            }

            public override int GetHashCode()
            {
                return Transaction.GetHashCode();
            }
        }

        public class Files : List<File>, System.ICloneable
        {
            //
            // System.ICloneable
            //
            public virtual object Clone()
            {
                var newFiles = new Files();
                foreach (File file in this)
                {
                    newFiles.Add((File)file.Clone());
                }
                return newFiles;
            }

            //
            // object
            //
            public override bool Equals(object obj)
            {
                var to = obj as Files;

                if (to == null)
                    return false;

                // Order matters here: [1, 2] and [2, 1] are not equal, although their XOR hashes
                // are the same.
                if (Count != to.Count)
                    return false;

                for (var i = 0; i < Count; ++ i)
                {
                    var modFile = this[i];
                    var modFileTo = to[i];

                    if (modFile.Transaction != modFileTo.Transaction)
                        return false;
                }

                return true;
            }

            public override int GetHashCode()
            {
                // XOR from int.MaxValue ignores order and cancels equal pairs; for example,
                // transactions [5, 5] hash the same as an empty list, so Equals does the exact
                // check.
                var combined = int.MaxValue;
                foreach (var modFile in this)
                {
                    combined ^= modFile.GetHashCode();
                }
                return combined;
            }
        }

        //
        // object
        //
        public override bool Equals(object obj)
        {
            var to = obj as Modification;
            if (to == null)
                return false;

            // String == is ordinal and case-sensitive, so names that differ only in case make the
            // modifications unequal.
            return to.Name == Name
                && to.Enabled == Enabled
                && to.Package.Equals(Package)
                && to.Patch.Equals(Patch);
        }

        public override int GetHashCode()
        {
            return GetNameHashCode()
                ^ Enabled.GetHashCode()
                ^ Package.GetHashCode()
                ^ Patch.GetHashCode()
                ;
        }

        public int GetNameHashCode()
        {
            // A null name hashes to int.MaxValue, the same seed the set hashes start from.
            return Name?.GetHashCode() ?? int.MaxValue;
        }
    }

    public class Modifications : HashSet<Modification>, System.ICloneable, Dravaza.Application.INotifyContainerChanged
    {
        /// <summary>
        /// Cached results of GetHashCode and GetNamesHashCode; null means not yet computed.
        /// </summary>
        private int? hashCode;
        private int? namesHashCode;

        private Dravaza.Application.ContainerChangedNotifier containerChangedNotifier = new Dravaza.Application.ContainerChangedNotifier();

        public class FileCollection : System.ICloneable
        {
            /// <summary>
            /// Expected holds the files recorded when the set was stored, and Actual holds the
            /// files read separately at load time; the install factory compares the two.
            /// </summary>
            public SelreVik.Model.Files Expected { get; set; } = null;
            public SelreVik.Model.Files Actual { get; set; } = null;

            //
            // System.ICloneable
            //
            public virtual object Clone()
            {
                return new FileCollection
                {
                    Expected = (SelreVik.Model.Files)Expected?.Clone(),
                    Actual = (SelreVik.Model.Files)Actual?.Clone(),
                };
            }

            public void Reset()
            {
                Expected.Reset();
                Actual.Reset();
            }
        }

        public System.DateTime Timestamp { get; set; } = System.DateTime.UtcNow;
        public FileCollection Files { get; set; } = null;

        //
        // System.ICloneable
        //
        public virtual object Clone()
        {
            // Files is cloned directly, so Clone needs a non-null FileCollection.
            var modifications = new Modifications
            {
                Timestamp = Timestamp,
                Files = (FileCollection)Files.Clone(),
            };
            foreach (var modification in this)
            {
                modifications.Add((Modification)modification.Clone());
            }
            return modifications;
        }

        #region Dravaza.Application.INotifyContainerChanged

        public void Suspend() { containerChangedNotifier.Suspend(); }
        public void Resume()  { containerChangedNotifier.Resume(); }

        public void NotifyContainerChanged()
        {
            // Clears both hash caches so the next comparison recomputes them from the current
            // contents.
            hashCode = namesHashCode = null; // Auto update
            containerChangedNotifier.NotifyContainerChanged();
        }

        public event Dravaza.Application.NotifyContainerChangedEventHandler ContainerChanged
        {
            add    { containerChangedNotifier.ContainerChanged += value; }
            remove { containerChangedNotifier.ContainerChanged -= value; }
        }

        #endregion

        #region Dravaza.Application.Modifications

        public HashSet<string> Names
        {
            get
            {
                // A fresh set is built on every access; changing it does not affect this
                // collection.
                return new HashSet<string>(this.Select(item => item.Name));
            }
        }

        public void Reset()
        {
            // Runs between Suspend and Resume. NotifyContainerChanged is needed because Clear
            // alone does not reset the hash caches.
            Suspend();

            Timestamp = System.DateTime.UtcNow;
            Clear();
            Files.Reset();

            NotifyContainerChanged();
            Resume();
        }

        public bool IsEmpty
        {
            get 
            {
                return Count == 0;
            }
        }
        #endregion

        #region Dravaza.Data methods

        public bool Match(Modifications modifications)
        {
            if (modifications == null)
            {
                return false;
            }

            // The same modifications, compared one by one after the hash, so different sets with
            // colliding XOR hashes do not match.
            return this.Equals(modifications);
        }

        public bool MatchNames(Modifications modifications)
        {
            if (modifications == null)
            {
                return false;
            }

            // Compares only the names hashes, so sets with the same names but different flags or
            // files match.
            return GetNamesHashCode() == modifications.GetNamesHashCode();
        }
        #endregion

        #region object methods

        public override bool Equals(object obj)
        {
            var to = obj as Modifications;
            if (to == null)
            {
                return false;
            }

            // The cached hash comparison rejects sets with different hashes before SetEquals
            // compares members with Modification.Equals.
            return GetHashCode() == to.GetHashCode() && SetEquals(to);
        }

        public override int GetHashCode()
        {
            if (hashCode == null)
            {
                // Starting from int.MaxValue, an empty set hashes to int.MaxValue, and XOR makes
                // the result independent of enumeration order.
                var combined = int.MaxValue;
                foreach (var modification in this)
                {
                    combined ^= modification.GetHashCode();
                }
                hashCode = combined;
            }

            return hashCode.Value;
        }

        public int GetNamesHashCode()
        {
            if (namesHashCode == null)
            {
                var combined = int.MaxValue;
                foreach (var modification in this)
                {
                    combined ^= modification.GetNameHashCode();
                }
                namesHashCode = combined;
            }

            return namesHashCode.Value;
        }

        #endregion
    }
}

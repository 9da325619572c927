namespace SelreVik.ModStation.Configuration.Storage.Raw
{
    using Dravaza;
    using StorageFactory = Dravaza.Factory;

    public static class Storage
    {
        static Storage()
        {
            // Starts empty rather than null, so Combine always gets a string root even before any
            // caller sets one.
            Path = string.Empty;
        }

        /// <summary>
        /// Root for every path below; nothing caches derived paths, so a change here moves the
        /// cache and upgrade folders on the next call.
        /// </summary>
        public static string Path
        {
            get; set;
        }

        /// <summary>
        /// Each overload only puts Path in front, for example Combine("a", "b") passes Path, "a",
        /// "b" to Dravaza.Factory.Path.Combine.
        /// </summary>
        public static string Combine(string path1)
        {
            return StorageFactory.Path.Combine(Path, path1);
        }

        public static string Combine(string path1, string path2)
        {
            return StorageFactory.Path.Combine(Path, path1, path2);
        }

        public static string Combine(string path1, string path2, string path3)
        {
            return StorageFactory.Path.Combine(Path, path1, path2, path3);
        }

        public static string Combine(string path1, string path2, string path3, string path4)
        {
            return StorageFactory.Path.Combine(Path, path1, path2, path3, path4);
        }

        public static string Combine(string path1, string path2, string path3, string path4, string path5)
        {
            return StorageFactory.Path.Combine(Path, path1, path2, path3, path4, path5);
        }

        public static string Combine(string path1, string path2, string path3, string path4, string path5, string path6)
        {
            return StorageFactory.Path.Combine(Path, path1, path2, path3, path4, path5, path6);
        }

        public static string Combine(string path1, string path2, string path3, string path4, string path5, string path6, string path7)
        {
            return StorageFactory.Path.Combine(Path, path1, path2, path3, path4, path5, path6, path7);
        }

        public static class Cache
        {
            public const string Name = ".Cache";

            public static string Path
            {
                get
                {
                    // Recomputed on each read, so it follows the current Storage.Path.
                    return Storage.Combine(Name);
                }
            }

            /// <summary>
            /// Inserts Name after the root, for example Combine("1.0", ".Additions") yields Path,
            /// ".Cache", "1.0", ".Additions".
            /// </summary>
            public static string Combine(string path1)
            {
                return Storage.Combine(Name, path1);
            }
            public static string Combine(string path1, string path2)
            {
                return Storage.Combine(Name, path1, path2);
            }

            public static string Combine(string path1, string path2, string path3)
            {
                return Storage.Combine(Name, path1, path2, path3);
            }

            public static string Combine(string path1, string path2, string path3, string path4)
            {
                return Storage.Combine(Name, path1, path2, path3, path4);
            }

            public static string Combine(string path1, string path2, string path3, string path4, string path5)
            {
                return Storage.Combine(Name, path1, path2, path3, path4, path5);
            }

            public static string Combine(string path1, string path2, string path3, string path4, string path5, string path6)
            {
                return Storage.Combine(Name, path1, path2, path3, path4, path5, path6);
            }


            public static void Clear()
            {
                // Directory.GetFiles and GetDirectories throw DirectoryNotFoundException on a
                // missing folder, so the cache folder is created first; files are cleared before
                // folders.
                Cache.Create();

                Cache.File.Clear();
                Cache.Folder.Clear();
            }

            public static string Create()
            {
                // Folder.Create with no argument targets the cache folder itself, which is then
                // hidden because null counts as technical.
                return Folder.Create();
            }


            public static class Locker
            {
                /// <summary>
                /// ".lock" is not among TechnicalFiles, so the marker is never hidden.
                /// </summary>
                public const string Name = ".lock";

                /// <summary>
                /// The lock is nothing more than the marker file's existence.
                /// </summary>
                public static bool IsLocked
                {
                    get
                    {
                        return File.Exists(Name);
                    }
                }

                public static bool Lock()
                {
                    // Short-circuits, so when already locked it returns false without touching the
                    // file; otherwise the result is whatever File.Create reports.
                    return !IsLocked && File.Create(Name);
                }

                public static bool Unlock()
                {
                    // Returns File.Remove's result for the marker, whichever caller created it.
                    return File.Remove(Name);
                }
            }
            public static class File
            {
                public static string AbsolutePath(string relativePath)
                {
                    return Cache.Combine(relativePath);
                }

                public static string CreateDirectory(string relativePath)
                {
                    // The cache folder is made, and hidden, before the file's own parent folders;
                    // the returned string is the absolute path that writers open.
                    Cache.Create();
                    return Dravaza.Storage.File.CreateDirectory(AbsolutePath(relativePath));
                }

                public static bool Exists(string relativePath)
                {
                    return Dravaza.Storage.File.Exists(AbsolutePath(relativePath));
                }

                public static void Clear()
                {
                    // Removes every file directly in the cache folder, the ".lock" marker and
                    // ".Configurations" included; GetFileName turns each absolute path back into
                    // the relative name Remove expects.
                    foreach (string file in System.IO.Directory.GetFiles(Cache.Path))
                    {
                        Remove(System.IO.Path.GetFileName(file));
                    }
                }

                public static bool Create(string relativePath)
                {
                    return Dravaza.Storage.File.Create(AbsolutePath(relativePath));
                }

                public static bool Remove(string relativePath)
                {
                    return Dravaza.Storage.File.Remove(AbsolutePath(relativePath));
                }

                public static void Hide(string relativePath)
                {
                    // Only listed names get hidden; the last path segment is compared, so "1.0"
                    // joined with ".Additions" matches ".Additions".
                    if (IsTechnical(relativePath))
                    {
                        Dravaza.Storage.File.Hide(AbsolutePath(relativePath));
                    }
                }

                public static bool IsTechnical(string relativePath)
                {
                    return TechnicalFiles.Contains(System.IO.Path.GetFileName(relativePath));
                }

                /// <summary>
                /// The five file names that the Raw storage classes write; Hide and Folder.Clear
                /// both depend on this list.
                /// </summary>
                public static System.Collections.Generic.HashSet<string> TechnicalFiles = new System.Collections.Generic.HashSet<string>()
                {
                    global::SelreVik.ModStation.Configuration.Storage.Raw.Configurations.FileName,
                    global::SelreVik.ModStation.Configuration.Storage.Raw.Configuration.FileName,
                    global::SelreVik.ModStation.Configuration.Storage.Raw.Localizations.FileName,
                    global::SelreVik.ModStation.Configuration.Storage.Raw.Transactions.FileName,
                    global::SelreVik.ModStation.Configuration.Storage.Raw.Additions.FileName,
                };
            }

            public static class Folder
            {
                /// <summary>
                /// Compares the last path segment; for null, GetFileName returns null, which the
                /// set contains, so the cache folder itself counts as technical.
                /// </summary>
                public static bool IsTechnical(string relativePath)
                {
                    return TechnicalFolders.Contains(System.IO.Path.GetFileName(relativePath));
                }

                public static string AbsolutePath(string relativePath)
                {
                    return Cache.Combine(relativePath);
                }

                public static bool Exists(string relativePath = null)
                {
                    return Dravaza.Storage.Folder.Exists(AbsolutePath(relativePath));
                }

                public static void Clear()
                {
                    // Each direct subfolder: the Shared folder keeps its other contents and loses
                    // only the technical file names, while any other folder, for example "1.0", is
                    // removed whole.
                    foreach (string folder in System.IO.Directory.GetDirectories(Cache.Path))
                    {
                        string folderName = System.IO.Path.GetFileName(folder);
                        if (IsTechnical(folderName))
                        {
                            foreach (string file in Cache.File.TechnicalFiles)
                            {
                                Cache.File.Remove(StorageFactory.Path.Combine(folderName, file));
                            }
                        }
                        else
                        {
                            Remove(folderName);
                        }
                    }
                }

                public static string Create(string relativePath = null)
                {
                    // Creates and hides only when missing, so an existing folder is left as it is;
                    // the absolute path is returned either way.
                    if (!Exists(relativePath))
                    {
                        Dravaza.Storage.Folder.Create(AbsolutePath(relativePath));
                        Hide(relativePath);
                    }
                    return AbsolutePath(relativePath);
                }

                public static void Remove(string relativePath = null)
                {
                    Dravaza.Storage.Folder.Remove(AbsolutePath(relativePath));
                }

                public static void Hide(string relativePath = null)
                {
                    if (IsTechnical(relativePath))
                    {
                        Dravaza.Storage.Folder.Hide(AbsolutePath(relativePath));
                    }
                }

                /// <summary>
                /// The null entry makes the cache folder technical so Create() hides it; "Shared"
                /// keeps that folder's files other than the technical ones when the cache is
                /// cleared.
                /// </summary>
                private static System.Collections.Generic.HashSet<string> TechnicalFolders = new System.Collections.Generic.HashSet<string>()
                {
                    null,
                    Shared.Name
                };
            }

            public static class Shared
            {
                public const string Name = "Shared";
            }
        }

        public static class Upgrade
        {
            public const string Name = ".Upgrade";

            /// <summary>
            /// Recomputed on each read from Storage.Path.
            /// </summary>
            public static string Path
            {
                get
                {
                    return Combine();
                }
            }

            public static void Clear()
            {
                // A failure is logged as CannotDeleteFolder and not rethrown, so callers carry on
                // even if the folder remains.
                try
                {
                    Dravaza.Storage.Folder.Remove(Path);
                }
                catch (System.Exception exception)
                {
                    Logger.Log(new CannotDeleteFolder(Path, exception));
                }
            }

            public static string Combine()
            {
                return Storage.Combine(Name);
            }

            public static string Combine(string path1)
            {
                return Storage.Combine(Name, path1);
            }
        }
    }
}

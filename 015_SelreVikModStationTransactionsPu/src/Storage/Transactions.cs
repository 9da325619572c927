/*
 * Reads and writes the .Transactions log inside a given directory, always using the windows-1251
 * encoding. Load and Save catch and print any failure and return false. Deserialize throws with
 * the file path in its message when the file is missing or cannot be loaded.
 */
using System;

using SelreVik.ModStation.Patch.Model;

namespace SelreVik.ModStation.Transactions.Putty.Storage
{
    public static class Transactions
    {
        public const string EncodingName = "windows-1251";

        public static bool Load(string path, out Document document)
        {
            try { document = Deserialize(path); }
            catch(Exception exception)
            {
                Logger.Trace(exception);
                document = null;
            }

            return (document != null);
        }

        public static bool Save(Document document)
        {
            var success = true;

            try
            {
                // The current file is first renamed to .backup, so the new content is written to a
                // fresh file and the previous version remains beside it; the result is then
                // hidden.
                Backup(document.Path);
                Serialize(document);

                Dravaza.Storage.File.Hide(document.Path);
            }
            catch(Exception exception)
            {
                Logger.Trace(exception);
                success = false;
            }

            return success;
        }

        public static Document Deserialize(string path)
        {
            Document document = null;

            // The path argument names the directory; the log's own file name is appended here.
            path = Dravaza.Factory.Path.Combine(path, ".Transactions");

            if(Dravaza.Storage.File.Exists(path)) {
                try { document = Patch.Storage.Document.Load(path, EncodingName); }
                catch(Exception exception)
                {
                    // The loader's exception is kept as the inner exception, so Logger.Trace
                    // prints both messages.
                    throw new Exception(string.Concat("Cannot load '", path, "'"), exception);
                }
            }
            else
            {
                throw new Exception(string.Concat("File '", path, "' not found"));
            }

            return document;
        }

        public static void Serialize(Document document) { Patch.Storage.Document.Save(document, EncodingName); }

        public static void Backup(string from)
        {
            var to = string.Concat(from, ".backup");
            Dravaza.Storage.File.Rename(from, to);
        }
    }
}

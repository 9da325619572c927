/*
 * Rewrites the entries under the log's Transactions element in place and reports mismatches
 * between the log and the directory contents. Putty first walks the entries in document order,
 * renumbering Id and stamping Timestamp as requested. It then walks them in reverse so that each
 * normalized file name is handled once, by its last entry, where Size is refreshed from disk.
 * Names whose file is absent are collected, and the directory listing minus every named file is
 * reported as well. Any exception is logged and becomes false, which tells the caller not to save.
 */
using System;
using System.Collections.Generic;

using System.Linq;
using System.Xml;
using System.Xml.Linq;

using SelreVik.ModStation.Patch.Model;
using Dravaza.Factory;
using Dravaza.Storage;

using Files=SelreVik.Storage.Model.Raw.Files;

namespace SelreVik.ModStation.Transactions.Putty.Engine
{
    public static class Transactions
    {
        public const string TransactionsNodeName = "Transactions";
        public const string IdAttributeName = "Id";
        public const string DateTimeAttributeName = "Timestamp";
        public const string SizeAttributeName = "Size";

        public static bool Putty(SelreVik.ModStation.Transactions.Putty.Arguments arguments, Document document)
        {
            var success = true;

            try
            {
                var tree = document.Original;
                var node = tree.Root.Element(TransactionsNodeName);

                if(node == null)
                    throw new System.Exception("Node 'Transactions' not found");

                var chain = new List<XElement>();
                // Ids run from 1 in document order: with three entries they become 1, 2 and 3, and
                // id ends at 4.
                var id = 1;

                foreach(var child in node.Elements())
                {
                    if(arguments.MakeId) id = PuttyId(child, id);
                    if(arguments.MakeDateTime) PuttyDateTime(child);

                    chain.Add(child);
                }

                // Reversed so that the last entry in document order for a given name is met first;
                // earlier entries for the same name are then skipped and never get a Size.
                chain.Reverse();

                var files = GetFiles(arguments.Path);

                var modified = new HashSet<string>();
                var repeated = new HashSet<string>();

                foreach(var current in chain)
                {
                    var normalized = Path.Normalize(current.Value);
                    if(repeated.Contains(normalized)) continue;

                    // Missing files are only recorded when Size is requested, so without that flag
                    // the Disk report is always empty.
                    if(arguments.MakeSize && !PuttySize(current, arguments.Path)) modified.Add(normalized);

                    repeated.Add(normalized);
                }

                // What remains are files on disk that no log entry names. The log file itself and
                // its backup are excluded.
                files.ExceptWith(repeated);
                files.Remove(".Transactions");
                files.Remove(".Transactions.backup");

                // Disk lists named files that are absent on disk; .Transactions lists files that
                // are present but not named by any entry.
                Trace("Disk", modified);
                Trace(".Transactions", files);
            }
            catch(System.Exception exception)
            {
                Logger.Trace(exception);
                success = false;
            }

            return success;
        }

        public static int PuttyId(XElement node, int id)
        {
            var attribute = node.Attribute(IdAttributeName);

            if(attribute != null) attribute.Value = id.ToString();
            else node.Add(new XAttribute(IdAttributeName, id.ToString()));

            return (id + 1);
        }

        public static void PuttyDateTime(XElement node)
        {
            var attribute = node.Attribute(DateTimeAttributeName);
            // Each call takes its own current UTC time, so entries stamped in one run can differ
            // slightly.
            var timestamp = XmlConvert.ToString(DateTime.UtcNow, XmlDateTimeSerializationMode.Utc);

            if(attribute != null) attribute.Value = timestamp;
            else node.Add(new XAttribute(DateTimeAttributeName, timestamp));
        }

        /// <summary>
        /// Resolves the entry's text as a file name relative to path; if the file exists, Size is
        /// added or replaced, otherwise the attribute is left untouched and false is returned.
        /// </summary>
        public static bool PuttySize(XElement node, string path)
        {
            var fileName = node.Value;
            path = Path.Combine(path, fileName);

            long size;
            var exists = GetSize(path, out size);

            if(exists)
            {
                var attribute = node.Attribute(SizeAttributeName);

                if(attribute == null) node.Add(new XAttribute(SizeAttributeName, size.ToString()));
                else attribute.Value = size.ToString();

                return exists;
            }

            return exists;
        }

        private static bool GetSize(string path, out long size)
        {
            var exists = Dravaza.Storage.File.Exists(path);

            // A missing file yields a size of 0 alongside false.
            size = ((exists)? Dravaza.Storage.File.Size(path) : 0);

            return exists;
        }

        /// <summary>
        /// Listed names are normalized the same way as entry values so that the two sets can be
        /// compared directly.
        /// </summary>
        private static HashSet<string> GetFiles(string path)
        {
            var set = new HashSet<string>();

            foreach(var file in Files.Deserialize(path))
            {
                var normalized = Path.Normalize(file.Name);
                set.Add(normalized);
            }

            return set;
        }

        private static void Trace(string title, HashSet<string> fileNames)
        {
            Logger.TraceLine(string.Format("[{0}] Not exist files: {1}", title, fileNames.Count));
            foreach(var fileName in fileNames) Logger.TraceLine(fileName);
        }
    }
}

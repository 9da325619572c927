/*
 * Turns raw command-line tokens into a settings object and prints usage help. The Options table
 * drives both sides: it is expanded into a lookup from short and long names to operations for
 * parsing, and it is listed for the help text. Flags may come in any order, and exactly one
 * non-flag token must supply the path.
 */
using System;
using System.Collections.Generic;

namespace SelreVik.ModStation.Transactions.Putty.Factory
{
    public static class Arguments
    {
        public static List<Option> Options = new List<Option>()
        {
            new Option() { Operation=Operation.MakeId, ShortName= "-id", LongName= "--id", Comment= "Generate <Id> tag"},
            new Option() { Operation=Operation.MakeDateTime, ShortName= "-dt", LongName= "--datetime", Comment= "Generate <Timestamp> tag"},
            new Option() { Operation=Operation.MakeSize, ShortName= "-s", LongName= "--size", Comment= "Generate <Size> tag"},
            new Option() { Operation=Operation.MakeAll, ShortName= "-a", LongName= "--all", Comment= "Generate <Id>, <Timestamp> and <Size> tags" }
        };

        private static Dictionary<string, Operation> Generate(List<Option> options)
        {
            var dictionary = new Dictionary<string, Operation>();

            foreach(var option in options)
            {
                // Dictionary.Add throws on a repeated key, so every short and long name in Options
                // must be distinct.
                dictionary.Add(option.ShortName, option.Operation);
                dictionary.Add(option.LongName, option.Operation);
            }

            return dictionary;
        }

        public static Transactions.Putty.Arguments Generate(string[] args)
        {
            var mappingOptions = Generate(Options);
            var operations = new HashSet<Operation>();

            string path = null;

            foreach(var arg in args)
            {
                // Null or empty tokens are ignored entirely.
                if(string.IsNullOrEmpty(arg)) continue;

                Operation operation;

                // Matching is exact and case-sensitive; an unrecognized flag such as -x is not
                // rejected but is taken as the path.
                if(mappingOptions.TryGetValue(arg, out operation))
                {
                    operations.Add(operation);
                    continue;
                }

                if(path == null)
                {
                    path = arg;
                    continue;
                }

                // A second non-flag token fails: for example, args {"C:\a", "C:\b"} throws here.
                throw new Exception("Duplicate PATH");
            }

            if(path == null)
                throw new Exception("Expected PATH");

            // Repeated flags collapse in the set; with args {"-a", "C:\a"} only MakeAll is
            // present, yet the settings constructor turns on all three flags.
            var makeAll = operations.Contains(Operation.MakeAll);
            var makeId = operations.Contains(Operation.MakeId);
            var makeDate = operations.Contains(Operation.MakeDateTime);
            var makeSize = operations.Contains(Operation.MakeSize);

            return new Transactions.Putty.Arguments(path, makeAll, makeId, makeDate, makeSize);
        }

        /// <summary>
        /// Prints the error message, then a one-line synopsis built from Options, then one
        /// description line per option.
        /// </summary>
        public static void Trace(Exception exception)
        {
            Logger.TraceLine("Error: " + exception.Message);
            Logger.TraceLine("Usage:");

            {
                Logger.Trace("Transactions.Putty");
                foreach(var option in Options) Logger.Trace(" [" + option.ShortName + "]");
                Logger.TraceLine(" PATH");
            }

            Logger.TraceLine("PATH - a full path to .Cache\\x.x.x.x");
            Logger.TraceLine("Option:");

            foreach(var option in Options)
                Logger.TraceLine("\t" + option.ShortName + " (" + option.LongName + ") - " + option.Comment);
        }

        public enum Operation { MakeId, MakeDateTime, MakeSize, MakeAll }

        public struct Option
        {
            public Operation Operation;
            public string ShortName;
            public string LongName;
            public string Comment;
        }
    }
}

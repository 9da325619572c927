/*
 * Builds the per-file hash rules from a list of FileAction entries, turning each entry's Action
 * text into an enum value keyed by the file name.
 */
namespace SelreVik.Factory.Model
{
    using System;
    using System.Collections.Generic;

    using SelreVik.Model.Raw;

    using Raw = SelreVik.Model;

    public static class HashCodeRules
    {
        public static Raw.HashCodeRules Generate(List<FileAction> rawFileActions)
        {
            Raw.HashCodeRules hashCodeRules = new Raw.HashCodeRules();
            if (rawFileActions != null)
            {
                foreach (var fileAction in rawFileActions)
                {
                    // A repeated name makes Add throw and stops the build.
                    hashCodeRules.Add(fileAction.Name, Generate(fileAction));
                }
            }

            return hashCodeRules;
        }

        private static Raw.HashCodeRules.Action Generate(FileAction value)
        {
            // Parsing ignores case, so "exclude", "Exclude" and "Omit" all match; null or
            // unparsable text falls back to CountName.
            if (!Enum.TryParse(value.Action, true, out Raw.HashCodeRules.Action action))
            {
                action = Raw.HashCodeRules.Action.CountName;
            }

            return action;
        }
    }
}

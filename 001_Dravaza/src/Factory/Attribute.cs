/*
 * Converts a boolean attribute between text and bool, where a missing or unreadable value counts
 * as true and true is written back as null.
 */
using System;

namespace Dravaza.Factory
{
    public static class Attribute
    {
        public static class Boolean
        {
            public static bool Generate(string value)
            {
                return bool.TryParse(value, out var generated) ? generated : true;
            }

            public static string Generate(bool value)
            {
                return value ? default(string) : bool.FalseString;
            }
        }
    }
}

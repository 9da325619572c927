/*
 * Culture names of the two supported interface languages, with a set for membership checks.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.Configuration.Model
{
    public static class Language
    {
        public static string RU = "ru-RU";
        public static string EN = "en-EN";

        public static readonly HashSet<string> Names = new HashSet<string> { RU, EN };
    }
}

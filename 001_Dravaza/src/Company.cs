/*
 * Holds the publisher name as one compile-time string constant.
 */
using System.Resources;

namespace Dravaza
{
    public static class Company
    {
        public const string Name = "Dravaza.net";
    }
}

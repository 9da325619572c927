/*
 * Media type that the StringContent factory gives to JSON bodies.
 */
using System.Runtime.Serialization.Json;

namespace Dravaza.CAT.Model
{
    public static class Json
    {
        public const string ContentType = "application/json";
    }
}

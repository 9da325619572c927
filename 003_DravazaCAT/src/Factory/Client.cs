/*
 * Maps a library client record to the serialized Model.Client, copying each field null-safely, so
 * a null client gives a record that carries only the type.
 */
using System;

using Dravaza.CAT.Model;

namespace Dravaza.CAT.Factory
{
    public static class Client
    {
        public static Model.Client Generate(string type, Dravaza.Model.Client client)
        {
            return new Model.Client()
            {
                type = type,
                platform = client?.Platform,
                version = client?.Version,
                realm = client?.Realm,
                path = client?.Path,
                res_mods = client?.Extensions?.FullPath,
                active = client?.IsActive == true ? "yes" : null
            };
        }

        /// <summary>
        /// Stamps every client with the Name constant as its type.
        /// </summary>
        public static class SelreVik
        {
            public const string Name = "WOWS";
            public static Model.Client Generate(Dravaza.Model.Client client)
            {
                return Client.Generate(Name, client);
            }
        }
    }
}

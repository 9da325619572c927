/*
 * Converts a sequence of library clients into Model.Client records that carry the SelreVik type.
 */
using System.Collections.Generic;
using System.Linq;

using Dravaza.CAT.Factory;
using Dravaza.CAT.Model;

namespace Dravaza.CAT.Factory
{
    public static class Clients
    {
        public static class SelreVik
        {
            public static IEnumerable<Model.Client> Generate(IEnumerable<Dravaza.Model.Client> clients)
            {
                // A null input stays null so that Meta omits clients; the Select is lazy and runs
                // when the serializer enumerates it.
                if (clients == null)
                {
                    return null;
                }

                return clients.Select(client => Factory.Client.SelreVik.Generate(client));
            }
        }
    }
}

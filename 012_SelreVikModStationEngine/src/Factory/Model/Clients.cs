/*
 * Converts whole lists between raw client records and the engine's clients collection, handing
 * each entry to Client. Loading goes through Client.Add, so entries that normalize to the same
 * path are merged into one model. Saving skips entries for which Client.Generate returns null.
 * Repair re-runs the install repair for every loaded client.
 */
using EngineClients = SelreVik.ModStation.Engine.Model.Clients;
using EngineClient = SelreVik.ModStation.Engine.Model.Client;
using RawClients = System.Collections.Generic.List<SelreVik.Model.Raw.Client>;
using RawClient = SelreVik.Model.Raw.Client;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Clients
    {
        public static EngineClients Generate(RawClients rawClients)
        {
            var clients = new EngineClients();
            if (rawClients != null)
            {
                // Client.Add's result is not checked: a failed entry is simply absent from the
                // collection, and a duplicate path keeps the first entry's settings.
                foreach (var rawModel in rawClients)
                {
                    Client.Add(clients, rawModel);
                }
            }
            return clients;
        }

        public static RawClients Generate(EngineClients model)
        {
            // A null collection gives back a null list, not an empty one.
            RawClients rawModels = null;
            if (model != null)
            {
                rawModels = new RawClients();
                foreach (EngineClient engineClient in model)
                {
                    RawClient rawModel = Client.Generate(engineClient);
                    if (rawModel != null)
                    {
                        rawModels.Add(rawModel);
                    }
                }
            }
            return rawModels;
        }

        public static void Repair(EngineClients model)
        {
            foreach (var client in model)
            {
                Client.Repair(client);
            }
        }
    }
}

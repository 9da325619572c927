/*
 * Builds Registration records for error events. The outer Generate stamps the app version and the
 * upper-cased instance id from Current and wraps an Event.Error made from the action and hash. The
 * ModStation tuple overloads package command parameters in the shapes that SendError.Parse
 * unpacks. ModStation.SelreVik assembles the Meta with Game Center, client, ModStation, mod list
 * and corrupted-mod details, then routes through ModStation.Generate so that app_id is
 * ModStation's Name.
 */
using System;
using System.Collections.Generic;

using Dravaza.CAT.Model;
using Dravaza.Application;

namespace Dravaza.CAT.Factory
{
    public static class Error
    {
        public static Model.Registration Generate(string name, string action, int hashCode, Model.Meta meta)
        {
            return Registration.Generate(name, Current.Executable.Version, Current.Id.ToString().ToUpper(), Event.Error.Generate(action, hashCode), meta);
        }
        
        public static class ModStation
        {
            /// <summary>
            /// Four-item shape (action, client, mod names, corrupted mod); the item order must
            /// match Parse, which reads Item1 to Item4 in this order.
            /// </summary>
            public static Tuple<string, Dravaza.Model.Client, IEnumerable<string>, string> Generate(string action, Dravaza.Model.Client client, IEnumerable<string> modificationNames, string corruptedModification)
            {
                return new Tuple<string, Dravaza.Model.Client, IEnumerable<string>, string>(action, client, modificationNames, corruptedModification);
            }

            /// <summary>
            /// Two-item shape (action, client); Parse turns the client into a one-element list and
            /// leaves mods and the corrupted mod null.
            /// </summary>
            public static Tuple<string, Dravaza.Model.Client> Generate(string action, Dravaza.Model.Client client)
            {
                return new Tuple<string, Dravaza.Model.Client>(action, client);
            }

            public static Model.Registration Generate(string action, int hashCode, Model.Meta meta)
            {
                return Error.Generate(Factory.ModStation.Name, action, hashCode, meta);
            }

            public static class SelreVik
            {
                /// <summary>
                /// SendError passes 0 as hashCode; Sender.Pack later overwrites event_hash with the
                /// hash from the packed log's metrics before registering.
                /// </summary>
                public static Model.Registration Generate(string action, int hashCode, IEnumerable<Dravaza.Model.Client> clients, IEnumerable<string> mods, string corruptedMod)
                {
                    // meta
                    var meta = Factory.Meta.Generate<Model.Meta>(Current.Executable.Path,
                                                           action,
                                                           Factory.GameCenter.Generate(),
                                                           Factory.Clients.SelreVik.Generate(clients),
                                                           Factory.ModStation.Generate(),
                                                           mods,
                                                           corruptedMod);

                    // done
                    return ModStation.Generate(action, hashCode, meta);
                }
            }
        }
    }
}

/*
 * Builds Registration records for log events. The outer Generate fills the app version and the
 * upper-cased instance id from Current and wraps an Event.Log. ModStation fixes app_id to
 * ModStation's Name. ModStation.SelreVik gathers the executable path, Game Center, clients and
 * ModStation details into a Meta. Unlike the error path it passes no mod list or corrupted mod, so
 * those members stay null and are omitted.
 */
using System;
using System.Collections.Generic;

using Dravaza.Application;
using Dravaza.CAT.Model;

namespace Dravaza.CAT.Factory
{
    public static class Log
    {
        public static Model.Registration Generate(string name, string action, int hashCode, Model.Meta meta)
        {
            // The event time is taken at this point, when Event.Log is constructed, and not when
            // Sender actually sends.
            return Registration.Generate(name, Current.Executable.Version, Current.Id.ToString().ToUpper(), Event.Log.Generate(action, hashCode), meta);
        }

        public static class ModStation
        {
            public static Model.Registration Generate(string action, int hashCode, Model.Meta meta)
            {
                return Log.Generate(Factory.ModStation.Name, action, hashCode, meta);            
            }
            
            public static class SelreVik
            {
                /// <summary>
                /// SendLog passes a list that is never null, so clients becomes a possibly empty
                /// sequence and is written even when no client matched.
                /// </summary>
                public static Model.Registration Generate(string action, int hashCode, IEnumerable<Dravaza.Model.Client> clients)
                {
                    // meta
                    var meta = Factory.Meta.Generate<Model.Meta>(Current.Executable.Path, 
                                                           action,
                                                           Factory.GameCenter.Generate(),
                                                           Factory.Clients.SelreVik.Generate(clients),
                                                           Factory.ModStation.Generate());
                    
                    // done
                    return ModStation.Generate(action, hashCode, meta);
                }
            }
        }
    }
}

/*
 * Builds the key/value payload for a mods-installed report by merging the action name and UTC
 * timestamp, application identifiers, client fields and the sorted mod list into one sequence.
 * Factory.Context creates the Handlers set, and the handler's constructor subscribes it to the
 * shared command.
 */
using System.Collections.Generic;
using System.Linq;
using GameCenter = Dravaza.GameCenter;

namespace Dravaza.Hole.Factory {
   public static class Client {
      public static IEnumerable<KeyValuePair<string, string>> Generate( Model.Client client ) {
         return new Dictionary<string, string> {
            { "client"  , client.Abbreviation },
            { "platform", client.Platform     },
            { "realm"   , client.Realm        }
         };
      }
   }

   public static class Context {
      public static Handlers Handler( ) {
         return new Handlers {
            ModsWasInstalled = new Dravaza.Hole.Handler.ModsWasInstalled( )
         };
      }
   }

   public static class Date {
      public static string Now
      {
         get {
            var value = System.DateTime.UtcNow;
            // The time is UTC and every field is zero-padded on a 24-hour clock, so a time of
            // 7:05:09 renders as 07:05:09.
            return $"{value.Year:D4}-{value.Month:D2}-{value.Day:D2} {value.Hour:D2}:{value.Minute:D2}:{value.Second:D2}";
         }
      }
   }

   public static class Modifications {
      public static IEnumerable<KeyValuePair<string, string>> Generate( IEnumerable<string> modificationNames ) {
         return new Dictionary<string, string> {
            { "mods", string.Join( "!", modificationNames.OrderBy( name => name ) ) }
         };
      }
   }

   public static class ModStation {
      public static IEnumerable<KeyValuePair<string, string>> Generate( ) {
         return new Dictionary<string, string> {
            { "app"   , "ModStation"          },
            { "appVer", Dravaza.ModStation.Version },
            { "appId" , Dravaza.ModStation.Data.Id.ToString( ).ToUpper( ) },
            { "wgcId" , GameCenter.Id.ToString( ).ToUpper( ) }
         };
      }
   }

   namespace Action {
      public static class ModsWasInstalled {
         public static IEnumerable<KeyValuePair<string, string>> Generate( Model.Client client, IEnumerable<string> modificationNames ) {
            // Union drops only pairs that are equal in both key and value, so a repeated key with
            // a different value stays in the result.
            return new Dictionary<string, string> {
                  { "action", Name },
                  { "date"  , Date.Now }
               }
               .Union( ModStation .Generate( )           )
               .Union( Client     .Generate( client )    )
               .Union( Modifications.Generate(modificationNames));
         }

         public const string Name = "mods.install";
      }
   }
}

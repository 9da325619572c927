/*
 * Serialises a key/value payload into a form body with an Adler-32 checksum appended, and builds
 * the web action that carries the body.
 */
using System.Collections.Generic;
using System.Linq;

namespace Dravaza.Hole.Web {
   public static class Factory {
      public static string ToString( IEnumerable<KeyValuePair<string, string>> data, char keyValueSeparator, string separator ) {
         return string.Join( separator, data.Select( x => $"{x.Key}{keyValueSeparator}{x.Value}" ) );
      }

      public static uint Hashsum( IEnumerable<KeyValuePair<string, string>> data ) {
         // The pairs are hashed before encoding, joined as key:value and separated by @, for
         // example a:1@b:2.
         return Dravaza.Factory.Adler32.Hashsum( ToString( data, keyValueSeparator: ':', separator: "@" ) );
      }

      public static string ToString( IEnumerable<KeyValuePair<string, string>> data ) {
         // Sorting first makes both the checksum and the body independent of input order:
         // {b=2,a=1} and {a=1,b=2} both give a=1&b=2&PC configuration flags=<sum of a:1@b:2>.
         data = data.OrderBy( x => x.Key );
         var flags  = Hashsum( data );
         // Keys and values are form-encoded in the body; the checksum covers them as they are.
         var result = ToString( data.Select( x => new KeyValuePair<string, string>( System.Net.WebUtility.UrlEncode( x.Key ), System.Net.WebUtility.UrlEncode( x.Value ) ) ), keyValueSeparator: '=', separator: "&" );
         return $"{result}&PC configuration flags={flags}";
      }

      public static class ModsWasInstalled {
         public static Web.ModsWasInstalled Generate( IEnumerable<KeyValuePair<string, string>> data ) {
            // The returned action owns this client and releases it in its Dispose method.
            var client = new System.Net.WebClient( );
            client.Headers[ System.Net.HttpRequestHeader.ContentType  ] = Host.ContentType.Form;
            client.Headers[ System.Net.HttpRequestHeader.CacheControl ] = Host.CacheControl.NoCache;
            return new Web.ModsWasInstalled {
               Host = client,
               Data = Web.Factory.ToString( data )
            };
         }
      }
   }
}

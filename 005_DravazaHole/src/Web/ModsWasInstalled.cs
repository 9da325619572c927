/*
 * Posts the prepared form body with its WebClient and logs both the body and the server's
 * response.
 */
using System.Net;
using System.Net.Http;

namespace Dravaza.Hole.Web {
   public class ModsWasInstalled : IAction {
      public WebClient Host;
      public string    Data;

      public void Dispose( ) {
         // Clearing Host makes later Dispose calls harmless and turns CancelAsync into a no-op.
         if ( Host != null ) {
            Host.Dispose( );
            Host = null;
         }
      }

      public void CancelAsync( )
         => Host?.CancelAsync( );

      public void Post( ) {
         var result = Host.UploadString( "http://stats.example/data/create/", HttpMethod.Post.Method, Data );
         Logger.Log( new[ ] { Data, result } );
      }
   }
}

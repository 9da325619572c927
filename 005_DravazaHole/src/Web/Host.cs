/*
 * Constant addresses and header values used to build and post the report; the form content type
 * and the no-cache value are set on the WebClient headers.
 */
namespace Dravaza.Hole.Web {
   public static class Host {
      public const string Url = "http://stats.example";

      public static class CacheControl {
         public const string Key   = "cache-control";
         public const string NoCache = "no-cache";
      }

      public static class ContentType {
         public const string Form = "application/x-www-form-urlencoded";
      }

      public static class ModsWasInstalled {
         public const string Url  = "http://stats.example/data/create/";
         public const string Name = "ModsWasInstalled";
      }
   }
}

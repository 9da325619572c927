/*
 * Turns each execution of the shared command whose argument is a key/value sequence into a web
 * action, and posts that action on this handler's own background sender.
 */
using System.Collections.Generic;
using Dravaza.Hole.Command;
using ModsWasInstalledCommand = Dravaza.Hole.Command.ModsWasInstalledCommand;
using Web_ModsWasInstalled = Dravaza.Hole.Web.ModsWasInstalled;
using WebFactory = Dravaza.Hole.Web.Factory;

namespace Dravaza.Hole.Handler {
   public class ModsWasInstalled {
      private Sender Sender = new Sender( );

      public ModsWasInstalled( ) {
         if ( Commands.ModsWasInstalled is RelayCommand command )
            command.Executed += OnModsWasInstalled;
      }

      private void OnModsWasInstalled( object sender, object e ) {
         // Arguments of any other type are ignored and nothing is sent.
         if ( e is IEnumerable<KeyValuePair<string, string>> x ) {
            var action = WebFactory.ModsWasInstalled.Generate( x );
            Sender.Run( action );
         }
      }
   }
}

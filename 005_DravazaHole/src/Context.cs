/*
 * Holds the shared command, the handler registry and a background sender for web actions.
 * Commands.ModsWasInstalled is one static instance that handlers subscribe to, and Context.Handler
 * stores the Handlers set built elsewhere. Each Sender runs one IAction on a worker, disposes it
 * afterwards and records whether Post returned without throwing.
 */
using Dravaza.Hole.Handler;

namespace Dravaza.Hole {
   public static class Commands {
      public static System.Windows.Input.ICommand ModsWasInstalled { get; } = new Command.ModsWasInstalledCommand( );
   }
   public class Handlers {
      public ModsWasInstalled ModsWasInstalled;
   }
   public static class Context {
      public static Handlers Handler;
   }
   public class Sender : Application.Background.Worker {
      protected Web.IAction Action;
      public bool WasSentSuccessfully;

      public Sender( ) : base( "Hole.Sender" ) { }

      /// <summary>
      /// The flag is reset before starting so that a success from the previous run is not read as
      /// this one's result.
      /// </summary>
      public void Run( Web.IAction action ) {
         Action = action;
         WasSentSuccessfully = false;
         Run( );
      }

      protected override void OnWork( object sender, System.ComponentModel.DoWorkEventArgs e ) {
         WasSentSuccessfully = Send( );
         e.Cancel = IsCancelled;
      }

      protected override void OnCompleted( object sender, System.ComponentModel.RunWorkerCompletedEventArgs e ) {
         Action = null;
      }

      /// <summary>
      /// Any exception, including one from Post, is logged and makes the result false; the finally
      /// block disposes the action in either case.
      /// </summary>
      private bool Send( ) {
         var result = false;
         try {
            CheckCancel( );
            Register( ( ) => Action.CancelAsync( ) );
            Logger.Log( $"[{Name}] Send" );
            Action.Post( );
            result = true;
         }
         catch ( System.Exception x ) {
            Logger.Log( x );
         }
         finally {
            Action.Dispose( );
            Action = null;
         }
         return result;
      }
   }
}

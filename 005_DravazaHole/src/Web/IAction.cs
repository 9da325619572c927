/*
 * Cancellable, disposable request that Sender posts once and then disposes.
 */
using System;

namespace Dravaza.Hole.Web {
   public interface IAction : IDisposable {
      void CancelAsync( );
      void Post( );
   }
}

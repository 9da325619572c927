/*
 * Holds the play view's client-change handlers and disposes them together, skipping any that are
 * null.
 */
using System;

namespace SelreVik.ModStation.DarkFlat
{
    namespace Client.Play
    {
        public class Handlers : IDisposable
        {
            public Client.Play.Handler.ClientChanged ClientChanged;

            public Client.Play.Handler.ClientChanged StatusMaker;

            public void Dispose()
            {
                this.ClientChanged?.Dispose();
                this.StatusMaker?.Dispose();
            }
        }
    }
}

/*
 * Holds the four modification handlers that the modifications factory fills in. Dispose disposes
 * only Selector.
 */
using System;
using SelreVik.ModStation.DarkFlat.Modifications.Handler;

namespace SelreVik.ModStation.DarkFlat.Modifications
{
    public class Handlers : IDisposable
    {
        public Selector Selector;
        public StateProcessor StateProcessor;
        public Install Install;
        public StateMaker StateMaker;

        #region IDisposable

        public void Dispose()
        {
            Selector.Dispose();
        }

        #endregion
    }
}

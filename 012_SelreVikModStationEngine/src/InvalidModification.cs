/*
 * Exception for a modification name that cannot be resolved; it derives from KeyNotFoundException
 * and keeps the cause.
 */
namespace SelreVik.ModStation.Engine
{
    using System;
    using System.Collections.Generic;

    public class InvalidModification: KeyNotFoundException
    {
        public InvalidModification(string name, Exception exception)
            : base(Dravaza.Exception.Format("ModStation.Engine.Error.InvalidModification.Format", name), exception)
        {
        }
    }
}

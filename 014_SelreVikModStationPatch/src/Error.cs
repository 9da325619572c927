/*
 * Exceptions for failed patch lookups, each carrying the failing key and the patch file's path.
 * All three derive from KeyNotFoundException, so one catch covers them. Their messages come from
 * Dravaza.Exception.Format with a format key.
 */
using System;
using System.Collections.Generic;
using Dravaza;

namespace SelreVik.ModStation.Patch
{
    public class XElementsNotFound : KeyNotFoundException
    {
        public XElementsNotFound(string key, string path, System.Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Patch.Error.XElementsNotFound.Format", key, path), innerException) { }
    }

    public class XElementsToMany : KeyNotFoundException
    {
        /// <summary>
        /// The count is passed to the formatter before the key, unlike the constructor's parameter
        /// order.
        /// </summary>
        public XElementsToMany(string key, int count, string path, System.Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Patch.Error.XElementsToMany.Format", count, key, path), innerException) { }
    }

    public class UnknownXElement : KeyNotFoundException
    {
        public UnknownXElement(string key, string path, System.Exception innerException = null)
            : base(Dravaza.Exception.Format("ModStation.Patch.Error.UnknownXElement.Format", key, path), innerException) { }
    }
}

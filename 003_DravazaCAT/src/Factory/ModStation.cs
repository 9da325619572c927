/*
 * Builds the ModStation section of the meta, or null when ModStation is not installed so that Meta
 * leaves it out.
 */
using System;

using Dravaza.CAT.Model;

namespace Dravaza.CAT.Factory
{
    public static class ModStation
    {
        /// <summary>
        /// Used as app_id for every log and error registration built by the ModStation factories.
        /// </summary>
        public const string Name = "st1_modstation";
        public static Model.ModStation Generate()
        {
            if (!Dravaza.ModStation.IsInstalled)
            {
                return null;
            }

            return new Model.ModStation()
            {
                version = Dravaza.ModStation.Version,
                path = Dravaza.ModStation.Path,
                data = new Model.ModStation.Data()
                {
                    id = Dravaza.ModStation.Data.Id.ToString().ToUpper(),
                    path = Dravaza.ModStation.Data.Path
                }
            };
        }        
    }
}

/*
 * Builds hash code rules from the raw file actions through the shared SelreVik factory. It then
 * always adds Omit rules for readme.txt and the modifications config file, after the configured
 * rules.
 */
namespace SelreVik.ModStation.Configuration.Factory
{
    using System.Collections.Generic;

    using SelreVik.Model.Raw;

    public static class HashCodeRules
    {
        public static SelreVik.Model.HashCodeRules Generate(List<FileAction> rawFileActions)
        {
            var hashCodeRules = SelreVik.Factory.Model.HashCodeRules.Generate(rawFileActions);

            hashCodeRules.Add("readme.txt", SelreVik.Model.HashCodeRules.Action.Omit);
            hashCodeRules.Add("SelreVik.ModStation.Modifications.config", SelreVik.Model.HashCodeRules.Action.Omit);

            return hashCodeRules;
        }
    }
}

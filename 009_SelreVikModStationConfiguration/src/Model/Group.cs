/*
 * Group names as string constants, plus a set for membership checks; UInterface is the only one
 * whose value, "UI", differs from its identifier.
 */
using System.Collections.Generic;

namespace SelreVik.ModStation.Configuration.Model
{
    public static class Group
    {
        public const string Crosshair = nameof(Crosshair);
        public const string ShipIcons = nameof(ShipIcons);
        public const string ShipShell = nameof(ShipShell);
        public const string Other = nameof(Other);
        public const string Port = nameof(Port);
        public const string UInterface = "UI";

        public static readonly HashSet<string> Names = new HashSet<string>()
        {
            Crosshair,
            ShipIcons,
            ShipShell,
            Other,
            Port,
            UInterface
        };
    }
}

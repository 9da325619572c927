/*
 * Corrects a client's installed files before its modification state is loaded. Repair first
 * deletes the file at the runner's path if it exists. It then scans each executable's XML for a
 * Path element without attributes and rewrites it to the expected res_mods path. Any exception in
 * either step is logged and ends the repair, so a failure in the first step also skips the second.
 */
using System;
using System.Xml;
using Dravaza.Storage;
using Logger = Dravaza.Logger;
using Paths = Dravaza.Storage.SelreVik.Paths;
using EngineClient = SelreVik.ModStation.Engine.Model.Client;

namespace SelreVik.ModStation.Engine.Factory.Model
{
    public static class Repairer
    {
        private const string Name = "Repairer";

        public static void Repair(EngineClient client)
        {
            try
            {
                UnexpectedPaths.Remove(client);
                PathToResMods.Repair(client);
            }
            catch (Exception ex)
            {
                Logger.Log(ex);
            }
        }

        public static class UnexpectedPaths
        {
            static readonly string Name = "Repairer.UnexpectedPaths";
            public static void Remove(EngineClient client)
            {
                var path = Paths.FullPath(client.Runner.Path);
                // The file is removed only if it exists; a missing runner path is left alone.
                if (File.Exists(path))
                {
                    Logger.Log($"[{Name}]: Remove '{path}'");
                    File.Remove(path);
                }
            }
        }

        public static class PathToResMods
        {
            static readonly string Name = "Repairer.PathToResMods";
            static readonly string ExpectedPath = @"..\res_mods";
            public static void Repair(EngineClient client)
            {
                // Each executable is checked separately, and ones whose file does not exist are
                // skipped.
                foreach (var executable in client.Executables)
                {
                    var path = Paths.FullPath(executable.Path);
                    if (File.Exists(path))
                    {
                        var document = new XmlDocument();

                        document.Load(path);

                        // Path elements are looked for only one level down: among the children of
                        // the document's first child's first child.
                        var root = document?.FirstChild?.FirstChild;
                        if (root != null)
                        {
                            foreach (XmlNode node in root.ChildNodes)
                            {
                                // Only plain Path elements count; a Path element with any
                                // attribute is left unchanged.
                                if (node != null && node.Name == "Path" && node.Attributes.Count == 0)
                                {
                                    if (node.InnerText != ExpectedPath)
                                    {
                                        Logger.Log($"[{Name}]: Repair '{path}': Replace '{node.InnerText}' to '{ExpectedPath}'");
                                        // The document is saved as soon as one element is
                                        // rewritten, and the break stops the scan. Path elements
                                        // that already match do not stop it.
                                        node.InnerText = ExpectedPath;
                                        document.Save(path);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}

/*
 * Fills the environment part of a Meta subtype from platform, OS and process state, plus any
 * optional pieces the caller has gathered. Callers on the log path pass only the first five
 * arguments; the error path also passes the mods and the corrupted mod.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Dravaza.Application;
using Dravaza.CAT.Model;

namespace Dravaza.CAT.Factory
{
    public static class Meta 
    {
        /// <summary>
        /// The new() constraint lets callers ask for a Meta subtype while this method sets only
        /// base members.
        /// </summary>
        public static T Generate<T>(string path, 
                                    string cause = null, 
                                    Model.GameCenter wgc = null,
                                    IEnumerable<Model.Client> clients = null,
                                    Model.ModStation modstation = null,
                                    IEnumerable<string> mods = null,
                                    string corrupted = null) where T : Model.Meta, new()
        {
            // meta
            return new T()
            {
                platform = Dravaza.Platform.Name,
                os = Dravaza.OperatingSystem.Title,
                executable = path,
                command_line = System.Environment.CommandLine,
                computer_id = null,
                user_id = null,
                cause = cause,

                // added when needed
                wgc = wgc,
                clients = clients,
                modstation = modstation,
                mods = mods,
                corrupted = corrupted
            };
        }
    }
}

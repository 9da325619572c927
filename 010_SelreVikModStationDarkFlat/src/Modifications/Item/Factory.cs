/*
 * Builds a tree of item view models for one group of the client's configuration. Each configured
 * item becomes a Modification, resolved from the realm's paths and patches, and gets a node whose
 * text comes from its localization; children are attached recursively beneath their parent. Any
 * failure, such as a missing localization or a bad path, is logged and gives null instead of a
 * partial tree. The second public Build runs on a finished tree and replays a list of modification
 * names by toggling the leaves that match.
 */
using System;
using System.Linq;

using Dravaza;

using SelreVik.ModStation.Engine.Model;

using SelreVik.ModStation.Configuration;
using SelreVik.ModStation.Configuration.Model;
using SelreVik.ModStation.Configuration.Storage;

using SelreVik.ModStation.Modification.Model;

namespace SelreVik.ModStation.DarkFlat.Modifications.Item
{
    using Client = SelreVik.ModStation.Engine.Model.Client;

    public static class Factory
    {
        /// <summary>
        /// Returns null, without logging, when the group name is empty, the client or its
        /// configuration is missing, or the group is not found.
        /// </summary>
        public static ViewModel Generate(string language, string group, Client client)
        {
            ViewModel viewModel = null;

            try
            {
                if (!string.IsNullOrEmpty(group)  &&
                    client != null)
                {
                    if (client?.Configuration != null)
                    {
                        var realm = client.Realm;

                           var version     = client.Configuration.Version;
                           var isReadOnly  = client.Modifications.IsReadOnly;

                        var configuration      = client.Configuration.Find(group);
                        if (configuration     != null)
                        {
                            var modification = Generate(realm, client.Transactions, configuration);

                            // The root receives the client's selected modifications as its shared
                            // list, so checking any node in the tree adds to or removes from that
                            // list.
                            viewModel = Build(language, configuration, new ViewModel(client.Modifications.Selected, modification, isReadOnly));
                            foreach (var model in configuration.Items)
                            {
                                viewModel.Add(Generate(language, realm, isReadOnly, client.Transactions, viewModel, model));
                            }
                            // Assigning the root to Selected gives the shared selector a starting
                            // value, so right after generation the root is the selected node.
                            viewModel.Selected = viewModel;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                viewModel = null;

                Logger.Log("Modifications: Generate ViewModel failed", e);
            }

            return viewModel;
        }

        /// <summary>
        /// Recursive step: the child inherits its parent's shared state and an indent one step
        /// deeper, then its own items are built beneath it.
        /// </summary>
        private static ViewModel Generate(string language, string realm, bool isReadOnly, Client.ClientTransactions transactions, ViewModel parent, Configuration.Model.Item model)
        {
            ViewModel viewModel = null;

            if (model != null)
            {
                var modification = Generate(realm, transactions, model);

                viewModel = Build(language, model, new ViewModel(parent, modification));
                foreach (var item in model.Items)
                {
                    viewModel.Add(Generate(language, realm, isReadOnly, transactions, viewModel, item));
                }
            }

            return viewModel;
        }

        private static ViewModel Build(string language, Configuration.Model.Item model, ViewModel viewModel)
        {
            if (model.Localization == null)
            {
                // This aborts the whole tree; the public Generate catches it and returns null.
                throw new LocalizationsNotFound(model.Name);
            }

            string title, url, movie, author, description, key;

            model.Localization.Select(language, out title, out url, out movie, out author, out description, out key);

            viewModel.Kind        = model.Kind;

            viewModel.Title       = title;

            viewModel.Url         = url;
            viewModel.Movie       = movie;

            viewModel.Author      = author;
            viewModel.Description = description;
            // The localization's key names the preview, which is combined with "Shared" in the
            // storage cache.
            viewModel.Preview     = Configuration.Storage.Raw.Storage.Cache.Combine("Shared", key);

            return viewModel;
        }

        /// <summary>
        /// SwitchStatus is a toggle, so a matching leaf that is already checked becomes unchecked,
        /// and a name listed twice leaves its leaf where it began. Groups, disabled items and
        /// unknown names are skipped.
        /// </summary>
        public static ViewModel Build(ViewModel viewModel, Modification.Model.Modifications modifications)
        {
            if (viewModel    != null &&
                modifications != null)
            {
                // The names are copied first because each toggle adds to or removes from the
                // tree's modification list, which may be this same collection.
                var names = modifications.Select(modification => modification.Name).ToList();
                foreach (var name in names)
                {
                    var item = viewModel.Find(name);
                    if  (item          != null &&
                         item.IsEnabled &&
                         item.IsLeaf     )
                    {
                        item.SwitchStatus();
                    }
                }
            }

            return viewModel;
        }

        /// <summary>
        /// Any exception while resolving the realm's package or patch is rethrown with the item's
        /// name, so the log shows which configured item is wrong.
        /// </summary>
        public static Modification.Model.Modification Generate(string realm, Client.ClientTransactions transactions, Configuration.Model.Item item)
        {
            Modification.Model.Modification modification = null;

            if (item != null)
            {
                try
                {
                    modification = new Modification.Model.Modification()
                    {
                        Name    = item.Name,
                        Enabled = item.Enabled,

                        Package = Engine.Factory.Model.Modifications.Files.Generate(item.Paths[realm], transactions),
                        Patch   = Engine.Factory.Model.Modifications.File .Generate(item.Patches[realm], transactions)
                    };
                }
                catch (System.Exception e)
                {
                    throw new System.Exception($"Path of '{item.Name}' item is incorrect", e);
                }
            }

            return modification;
        }
    }
}

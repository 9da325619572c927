/*
 * Binds six routed commands of the modifications window to handlers that act on the current View,
 * its Model and its Client. Installing does not start directly: KillClient.Show receives DoInstall
 * as a callback, and that callback only sets View.State to Install, which StateProcessor.Update
 * turns into Storage.Install when it observes the same view. Selecting and deselecting change item
 * check status only while the view is not read-only. Continue recomputes the view's state and
 * metrics from the model, the configured names and the hash code rules.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using SelreVik.ModStation.DarkFlat.Clients.Handler;
using SelreVik.ModStation.Engine.Model;
using Client = SelreVik.ModStation.DarkFlat.Client;
using Item = SelreVik.ModStation.DarkFlat.Modifications.Item;
using States = SelreVik.ModStation.Background.Modifications.Model.States;

namespace SelreVik.ModStation.DarkFlat.Modifications.Handler
{
    public class Install : Dravaza.Application.Handler.WindowHandler
    {
        /// <summary>
        /// Both helper handlers are created once in the constructor and reused for every command
        /// execution.
        /// </summary>
        public KillClient KillClient;
        public Uninstall Uninstall;

        public Install()
        {
            KillClient = new KillClient();
            Uninstall = new Uninstall();
            // Each routed command is paired with the private handler that runs when it executes.
            Bindings = new List<CommandBinding>
            {
                new CommandBinding(Commands.InstallModifications, OnInstall),
                new CommandBinding(Commands.UninstallModifications, OnUninstall),
                new CommandBinding(Commands.SelectModifications, OnSelect),
                new CommandBinding(Commands.DeselectModifications, OnDeselect),
                new CommandBinding(Commands.CopyModificationsToClipboard, OnCopyModificationsToClipboard),
                new CommandBinding(Commands.ContinueModifications, OnContinue)
            };
        }

        public View View { get; set; }

        /// <summary>
        /// Each of these is null when View, its Client or the Configuration is missing, and they
        /// are passed as they are to Factory.State in OnContinue.
        /// </summary>
        public Engine.Model.Modifications Model => View?.Model;

        public HashSet<string> Names => View?.Client?.Configuration?.Names;

        public SelreVik.Model.HashCodeRules HashCodeRules => View?.Client?.Configuration?.HashCodeRules;

        private void OnInstall(object sender, ExecutedRoutedEventArgs e)
        {
            // DoInstall is only a callback here; the install state is set when KillClient calls it
            // back, not at this point.
            if (View != null)
                KillClient.Show(View.Client, DoInstall);
        }

        private void OnUninstall(object sender, ExecutedRoutedEventArgs e)
        {
            // Only a Client.ViewModel parameter with a non-null Model opens the confirmation; any
            // other parameter does nothing.
            if (e.Parameter is Client.ViewModel viewModel)
            {
                var model = viewModel.Model;
                if (model != null)
                    Uninstall.Show(model);
            }
        }

        private void OnSelect(object sender, ExecutedRoutedEventArgs e)
        {
            // Selection works on one item at a time; a read-only view or a parameter that is not
            // an item leaves everything unchanged.
            if (!View.IsReadOnly)
                if (e.Parameter is Item.ViewModel item)
                    item.SetStatus();
        }

        private void OnDeselect(object sender, ExecutedRoutedEventArgs e)
        {
            if (!View.IsReadOnly)
            {
                var client = View.Client;
                var model = View.Model;
                if (client != null && model != null)
                {
                    if (e.Parameter is Item.ViewModel item)
                    {
                        // The recursive reset and the explicit container notification both run
                        // inside the locker on model.Selected, and the client is told about the
                        // update only once, after the locker is disposed.
                        using (new Dravaza.Application.ContainerChangedLocker(model.Selected))
                        {
                            Deselect(item);
                            model.Selected.NotifyContainerChanged();
                        }
                        client.NotifyModificationsUpdated();
                    }
                    else
                    {
                        // With no item parameter the whole selection is rebuilt, from the actual
                        // modifications or, when those are empty, from the expected ones.
                        var modifications = model.Actual.IsEmpty ? model.Expected : model.Actual;
                        Engine.Factory.Model.Modifications.Build(client, modifications, model.Selected);
                    }
                }
            }
        }

        private void OnCopyModificationsToClipboard(object sender, ExecutedRoutedEventArgs e)
        {
            // The timestamp comes from the client's actual modifications; a parameter that is not
            // an Installed.ViewModel becomes null, which Copy ignores.
            Installed.Factory.Clipboard.Copy(View.Client.Title, View.Client.Platform, View.Client.Path, View.Client.Modifications.Actual.Timestamp, e.Parameter as Installed.ViewModel);
        }

        private void OnContinue(object sender, ExecutedRoutedEventArgs e)
        {
            if (View != null)
            {
                var state = Factory.State(Model, Names, HashCodeRules, out var metrics);
                // Metrics are stored before State so that anything reacting to the state change
                // already sees the matching metrics.
                View.Metrics = metrics;
                View.State = state;
            }
        }

        private static void Deselect(Item.ViewModel viewModel)
        {
            if (viewModel != null)
            {
                // Only checked leaves that carry a Modification are reset, but the loop below
                // still descends into every child, so checked leaves at any depth under a group
                // are cleared.
                if (viewModel.IsLeaf && viewModel.Modification != null && viewModel.IsChecked)
                    viewModel.ResetStatus();
                foreach (var childViewModel in viewModel)
                    Deselect(childViewModel);
            }
        }

        /// <summary>
        /// Callback handed to KillClient.Show in OnInstall.
        /// </summary>
        private void DoInstall(object x, EventArgs parameter)
        {
            try
            {
                // An exception raised while switching to Install is logged and not rethrown.
                View.State = States.Install;
            }
            catch (Exception exception)
            {
                Dravaza.Logger.Log(new ApplicationException("ModificationsInstall failed", exception));
            }
        }
    }
}

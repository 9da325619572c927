/*
 * Turns state changes of a modifications View into side effects: each change runs Update, which
 * switches on the current state to reset the main menu, start Storage.Install, or build and send
 * an installed or error report. Assigning View moves both event subscriptions from the old view to
 * the new one and runs Update at once, so a view that already holds Install starts installation on
 * assignment. IsProlonged changes only reapply the downloading menu state. The Client, Model and
 * DownloadProgress properties read through View, so they need a view to be set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SelreVik.ModStation.DarkFlat.Configurations;
using SelreVik.ModStation.Engine.Model;
using States = SelreVik.ModStation.Background.Modifications.Model.States;

namespace SelreVik.ModStation.DarkFlat.Modifications.Handler
{
    using Storage = SelreVik.ModStation.Background.Modifications.Storage;

    public class StateProcessor
    {
        /// <summary>
        /// Backing field; changed only through the View setter so subscriptions stay paired with
        /// it.
        /// </summary>
        private View view;

        public View View
        {
            get { return view; }
            set
            {
                // The equality guard stops a second subscription, and a second Update, when the
                // same view is assigned again.
                if (view != value)
                {
                    // The old view is released before the new one is stored, so only one view's
                    // events ever reach this processor.
                    Unsubscribe(view);
                    view = value;
                    Subscribe(view);
                    Update();
                }
            }
        }

        private void Subscribe(View view)
        {
            if (view != null)
            {
                view.StateChanged += OnStateChanged;
                view.IsProlongedChanged += OnIsProlongedChanged;
            }
        }

        private void Unsubscribe(View view)
        {
            if (view != null)
            {
                view.IsProlongedChanged -= OnIsProlongedChanged;
                view.StateChanged -= OnStateChanged;
            }
        }

        public Status.Model Model => View.Status.Model;

        public Background.Model DownloadProgress => View.Status.DownloadProgress;

        public Engine.Model.Client Client => View.Model.Client;

        public Configurations.View Configurations { get; set; }

        public States State
        {
            // Without a view the state reads as Idle, which Update treats as nothing to do; this
            // makes Update after assigning null harmless.
            get { return View?.State ?? States.Idle; }
            set
            {
                if (View != null)
                    View.State = value;
            }
        }

        /// <summary>
        /// False when no view is set.
        /// </summary>
        public bool IsProlonged => view?.IsProlonged ?? false;

        private void OnStateChanged(object sender, States e)
        {
            Update();
        }

        private void OnIsProlongedChanged(object sender, bool e)
        {
            Downloading();
        }

        private void Downloading()
        {
            var state = State;
            // A prolonged change outside the Downloading state leaves the menu as it is.
            if (state == States.Downloading)
                Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Downloading;
        }

        private void Update()
        {
            var state = State;
            switch (state)
            {
                // These states need no action here.
                case States.Idle:
                case States.Canceled:
                case States.Aborted:
                    break;

                case States.Clear:
                case States.Initialization:
                    Context.View.MainWindow.Menu.ViewModel.State = Menu.ViewModel.States.Normal;
                    break;

                case States.Install:
                    // Without configurations the set is empty.
                    var clientNames = new HashSet<string>(Configurations?.Model?.Keys ?? Enumerable.Empty<string>());
                    // The client, the configured names, the status model and the download progress
                    // are handed together to the storage installer.
                    Storage.Install(Client, clientNames, Model, DownloadProgress);
                    break;

                case States.Downloading:
                    Downloading();
                    break;

                case States.Installed:
                    // The state is set back to Clear before the report is built; the Clear case of
                    // Update puts the menu back to Normal.
                    State = States.Clear;
                    // Names are the actual modification names that fall outside the
                    // configuration's allowed group names, as computed by Installed.Factory.Names.
                    var names = Installed.Factory.Names.Generate(Client);
                    var report = Dravaza.Hole.Factory.Action.ModsWasInstalled.Generate(Client, names);
                    Dravaza.Hole.Commands.ModsWasInstalled.Execute(report);
                    break;

                case States.AccessError:
                    // Access failures are reported under the "App.Access" key with the client
                    // only.
                    var accessReport = Dravaza.CAT.Factory.Error.ModStation.Generate("App.Access", Client);
                    Dravaza.CAT.Commands.SendError.Execute(accessReport);
                    break;
                
                case States.CorruptionError:
                    var installedNames = Installed.Factory.Names.Generate(Client);
                    // A corruption report also carries the out-of-configuration names and the
                    // modification the model marks as corrupted.
                    var corruptedModification = Model.CorruptedModification;
                    var corruptionReport = Dravaza.CAT.Factory.Error.ModStation.Generate("Mods.Install", Client, installedNames, corruptedModification);
                    Dravaza.CAT.Commands.SendError.Execute(corruptionReport);
                    break;
            }
        }
    }
}

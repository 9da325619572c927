/*
 * Builds the modifications view with its groups and status child views. It creates the set of
 * handlers wired to the views held in Context.View. It also turns install metrics into a
 * background state.
 */
using System.Collections.Generic;
using SelreVik.ModStation.Background.Modifications;
using SelreVik.ModStation.DarkFlat.Groups;
using SelreVik.ModStation.DarkFlat.Modifications.Status;
using SelreVik.ModStation.Modification.Install;
using SelreVik.Model;

namespace SelreVik.ModStation.DarkFlat.Modifications
{
    public static class Factory
    {
        public static View View()
        {
            var view = new View();

            Groups.Factory.Build(view.Groups);
            Status.Factory.Build(view.Status);

            return view;
        }

        public static Handlers Handler()
        {
            // Every handler except Selector gets this same modifications view. StateProcessor also
            // receives the configurations view.
            var view = Context.View.Modifications;
            var handlers = new Handlers()
            {
                Selector = new Handler.Selector(),
                StateProcessor = new Handler.StateProcessor()
                {
                    View = view,
                    Configurations = Context.View.Configurations
                },
                Install = new Handler.Install()
                {
                    View = view
                },
                StateMaker = new Handler.StateMaker()
                {
                    View = view
                },
            };

            return handlers;
        }

        public static Background.Modifications.Model.States State(Engine.Model.Modifications model, HashSet<string> names, HashCodeRules hashCodeRules, out Modification.Install.Model metrics)
        {
            // ?? binds tighter than ?:, so a null or read-only model selects Default. Otherwise
            // the state is computed from the selected and actual values with the given rules and
            // names. Either way the result is handed out through metrics.
            metrics = model?.IsReadOnly ?? true ? Default : Modification.Install.Factory.State(model.Selected, model.Actual, hashCodeRules, names);

            // Only the Actual state maps to None; every other state maps to Other.
            if (metrics.State == Modification.Install.Model.States.Actual)
            {
                return Background.Modifications.Model.States.None;
            }
            else
            {
                return Background.Modifications.Model.States.Other;
            }
        }

        #region Private fields

        /// <summary>
        /// One instance shared by every call that has no editable model. Callers receive this same
        /// object through metrics.
        /// </summary>
        private static readonly Modification.Install.Model Default = new Modification.Install.Model();

        #endregion
    }
}

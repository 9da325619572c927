/*
 * Decides what an install run must do by comparing the selected modification set with the one
 * recorded as installed, and counts the work per modification name. State first picks between the
 * Update and Restore paths by checking whether the files on disk still match the recorded expected
 * files. Each path then sets a state and fills the counters on the returned Model. The per-name
 * lists live in the static Metrics values, which are shared process-wide: State clears them at the
 * start and logs them at the end, so they describe only the latest call.
 */
using System.Collections.Generic;
using System.Linq;
using SelreVik.Model;
using SelreVik.ModStation.Modification.Model;
using Logger = Dravaza.Logger;
using States = SelreVik.ModStation.Modification.Install.Model.States;

namespace SelreVik.ModStation.Modification.Install
{
    public static class Factory
    {
        /// <summary>
        /// Returns a Model left at Unknown with zero counts when names, selected, actual or either
        /// file list of actual is null. The names set limits every count to modifications whose
        /// name it contains.
        /// </summary>
        public static Model State(Modifications selected, Modifications actual, HashCodeRules hashCodeRules, HashSet<string> names)
        {
            Metrics.Clear();

            var model = new Model();
            var expected = actual?.Files?.Expected;
            var actualFiles = actual?.Files?.Actual;
            if (names != null && selected != null && actual != null && expected != null && actualFiles != null)
            {
                // Update is taken when no files are expected, or when the files on disk match the
                // expected ones under hashCodeRules. Restore is taken when expected files are
                // missing from disk or differ from what is there.
                if (actualFiles.IsEmpty)
                {
                    if (expected.IsEmpty)
                    {
                        Update(model, selected, actual, names);
                    }
                    else
                    {
                        Restore(model, selected, actual, names);
                    }
                }
                else
                {
                    if (expected.IsEmpty)
                    {
                        Update(model, selected, actual, names);
                    }
                    else if (actualFiles.Match(expected, hashCodeRules))
                    {
                        Update(model, selected, actual, names);
                    }
                    else
                    {
                        Restore(model, selected, actual, names);
                    }
                }

                Metrics.Log(model.State);
            }
            return model;
        }

        /// <summary>
        /// Same decisions as Update except when the sets are equal. In that case the files still
        /// need rewriting, so the state is Update and every selected, named modification is counted
        /// as a restore instead of leaving nothing to do.
        /// </summary>
        private static void Restore(Model model, Modifications selected, Modifications actual, HashSet<string> names)
        {
            if (selected.IsEmpty)
            {
                if (actual.IsEmpty)
                {
                    model.State = States.Unknown;
                }
                else
                {
                    model.State = States.Remove;
                    model.Remove = Metrics.Remove.Select(actual, names);
                }
            }
            else
            {
                if (actual.IsEmpty)
                {
                    model.State = States.Install;
                    model.Add = Metrics.Add.Select(selected, names);
                }
                else
                {
                    if (selected.Match(actual))
                    {
                        model.State = States.Update;
                        model.Restore = Metrics.Restore.Select(selected, names);
                    }
                    else
                    {
                        model.State = States.Update;
                        Metrics.Count(selected, actual, names);

                        model.Add = Metrics.Add.Count;
                        model.Remove = Metrics.Remove.Count;
                        model.Enable = Metrics.Enable.Count;
                        model.Disable = Metrics.Disable.Count;
                        // When the sets differ, restores cover both changed and unchanged
                        // modifications, because the files on disk no longer match the recorded
                        // ones for either.
                        model.Restore = Metrics.Restore.Concat(Metrics.Changed, Metrics.NotChanged);
                    }
                }
            }
        }

        /// <summary>
        /// An empty selection over installed mods removes them all, and a selection over an empty
        /// installed set installs all. Equal sets leave Unknown, meaning nothing to do. Otherwise
        /// the per-name diff from Metrics.Count fills the counts.
        /// </summary>
        private static void Update(Model model, Modifications selected, Modifications actual, HashSet<string> names)
        {
            if (selected.IsEmpty)
            {
                if (actual.IsEmpty)
                {
                    model.State = States.Unknown;
                }
                else
                {
                    model.State = States.Remove;
                    model.Remove = Metrics.Remove.Select(actual, names);
                }
            }
            else
            {
                if (actual.IsEmpty)
                {
                    model.State = States.Install;
                    model.Add = Metrics.Add.Select(selected, names);
                }
                else
                {
                    if (selected.Match(actual))
                    {
                        model.State = States.Unknown;
                    }
                    else
                    {
                        model.State = States.Update;
                        Metrics.Count(selected, actual, names);

                        model.Add = Metrics.Add.Count;
                        model.Remove = Metrics.Remove.Count;
                        model.Enable = Metrics.Enable.Count;
                        model.Disable = Metrics.Disable.Count;
                        // Only changed modifications are counted as updates; unchanged ones need
                        // no work here, unlike in Restore.
                        model.Update = Metrics.Update.Apply(Metrics.Changed);
                    }
                }
            }
        }

        /// <summary>
        /// Each Value holds the names found for one category during the latest State call; the
        /// Model receives only the counts.
        /// </summary>
        protected static class Metrics
        {
            public static Value Add = new Value();
            public static Value Remove = new Value();
            public static Value Restore = new Value();
            public static Value Enable = new Value();
            public static Value Disable = new Value();
            public static Value Update = new Value();
            public static Value Changed = new Value();
            public static Value NotChanged = new Value();

            public class Value
            {
                /// <summary>
                /// Null until the first name is added, so Count and Log treat an untouched value as
                /// empty.
                /// </summary>
                public List<string> Names = null;

                public long Count
                {
                    get
                    {
                        return Names?.Count ?? 0;
                    }
                }

                public void Clear()
                {
                    Names = null;
                }

                public void Add(string name)
                {
                    if (Names == null)
                    {
                        Names = new List<string>();
                    }

                    Names.Add(name);
                }

                public void Add(SelreVik.ModStation.Modification.Model.Modification modification)
                { 
                    Add(modification.Name);
                }

                /// <summary>
                /// Replaces any earlier names with those of the modifications that pass the names
                /// filter, in the set's enumeration order, and returns how many there are.
                /// </summary>
                public long Select(Modifications modifications, HashSet<string> names)
                {
                    Names = new List<string>(modifications.Where(modification => { return names.Contains(modification.Name); }).Select(modification => { return modification.Name; }));
                    return Count;
                }

                /// <summary>
                /// Moves the names of both values into this one: for Changed [A] and NotChanged [B]
                /// the result is [A, B] with count 2. The list of values1 is extended in place and
                /// taken over, and both sources are then cleared, so they log nothing.
                /// </summary>
                public long Concat(Value values1, Value values2)
                {
                    if (values1.Names != null)
                    {
                        if (values2.Names != null)
                        {
                            values1.Names.AddRange(values2.Names);
                            Names = values1.Names;
                        }
                        else
                        {
                            Names = values1.Names;
                        }
                    }
                    else
                    {
                        Names = values2.Names;
                    }

                    values1.Clear();
                    values2.Clear();
                    return Count;
                }

                /// <summary>
                /// Takes over the list of values and clears the source, so the moved names are
                /// logged only under this value.
                /// </summary>
                public long Apply(Value values)
                {
                    Names = values.Names;
                    values.Clear();

                    return Count;
                }

                public void Log(string title)
                {
                    if (Count > 0)
                    {
                        Logger.Log($"{title}={Count} {string.Join("; ", Names)}");
                    }
                }
            }

            /// <summary>
            /// Every category has to be reset here because Count and Add append to existing lists.
            /// </summary>
            public static void Clear()
            {
                Add.Clear();
                Remove.Clear();
                Restore.Clear();
                Disable.Clear();
                Enable.Clear();
                Update.Clear();
                Changed.Clear();
                NotChanged.Clear();
            }

            /// <summary>
            /// Puts each named selected modification into exactly one category. Equal to an
            /// installed one goes to NotChanged. The same name and the same Enabled flag but a
            /// different package or patch goes to Changed. The same name with a different flag goes
            /// to Enable or Disable. A new name goes to Add when enabled and to Disable when not.
            /// Installed, named modifications whose name is not selected go to Remove. Example:
            /// selected {A enabled tx 1, B disabled} and installed {A enabled tx 2, C} give A
            /// Changed, B Disable, C Remove.
            /// </summary>
            public static void Count(Modifications selected, Modifications actual, HashSet<string> names)
            {
                // ToDictionary throws ArgumentException if two installed modifications share a
                // name.
                var actualDictionary = actual.ToDictionary(item => item.Name, item => item);

                foreach (var selectedModification in selected)
                {
                    if (names.Contains(selectedModification.Name))
                    {
                        // Contains uses Modification.Equals, so name, flag, package and patch
                        // transactions must all be equal.
                        if (actual.Contains(selectedModification))
                        {
                            NotChanged.Add(selectedModification);
                        }
                        else
                        {
                            if (actualDictionary.TryGetValue(selectedModification.Name, out var actualModification))
                            {
                                if (selectedModification.Enabled == actualModification.Enabled)
                                {
                                    Changed.Add(selectedModification);
                                }
                                else if (selectedModification.Enabled)
                                {
                                    Enable.Add(selectedModification);
                                }
                                else
                                {
                                    Disable.Add(selectedModification);
                                }
                            }
                            else
                            {
                                if (selectedModification.Enabled)
                                {
                                    Add.Add(selectedModification);
                                }
                                else
                                {
                                    Disable.Add(selectedModification);
                                }
                            }
                        }
                    }
                }

                // Names builds a new set on each access, so it is read once before the loop.
                var selectedNames = selected.Names;
                foreach (var actualModification in actual)
                {
                    if (names.Contains(actualModification.Name))
                    {
                        if (!selectedNames.Contains(actualModification.Name))
                        {
                            Remove.Add(actualModification);
                        }
                    }
                }
            }

            /// <summary>
            /// Nothing is logged for Unknown. Otherwise the header and every non-empty category are
            /// written inside one buffered logger scope.
            /// </summary>
            public static void Log(Model.States state)
            {
                if (state != Model.States.Unknown)
                {
                    using (new Logger.Buffered())
                    {
                        Logger.Log($"[Mods: {state}]");
                        Add.Log($"{nameof(Add)}");
                        Remove.Log($"{nameof(Remove)}");
                        Restore.Log($"{nameof(Restore)}");
                        Disable.Log($"{nameof(Disable)}");
                        Enable.Log($"{nameof(Enable)}");
                        Update.Log($"{nameof(Update)}");
                        Changed.Log($"{nameof(Changed)}");
                        NotChanged.Log($"{nameof(NotChanged)}");
                    }
                }
            }
        }
    }
}

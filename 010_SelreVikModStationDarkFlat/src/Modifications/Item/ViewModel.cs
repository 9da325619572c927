/*
 * A node in the modification tree that is both a view model and the observable collection of its
 * own children. Only the root constructor creates the shared state: the modification list,
 * read-only flag, collapsed-name set and selection holder. Each child constructor reuses its
 * parent's objects, so a change made through any node is seen by the whole tree. A node's Status
 * decides whether its Modification is in the shared list. Changes move down through CheckChildren
 * and UncheckChildren and up through UpdateStatus, and radio siblings are cleared when one of them
 * changes.
 */
using System;
using System.Linq;

using System.Windows;

using System.ComponentModel;

using System.Collections.ObjectModel;
using System.Collections.Generic;

using Dravaza.Application;

using SelreVik.ModStation.Configuration.Model;

namespace SelreVik.ModStation.DarkFlat.Modifications.Item
{
    public class ViewModel : ObservableCollection<ViewModel>, INotifyContainerChanged
    {
        public ViewModel(Modification.Model.Modifications modifications, Modification.Model.Modification modification, bool isReadOnly)
        {
            // The root sits one step to the left, so its direct children start at an indent of 0
            // and each deeper level adds 20.
            Indent  = new GridLength(Step * -1);
            Parent  = null;

            Modifications = modifications;
            Modification  = modification;

            IsReadOnly = isReadOnly;

            CollapsedItems = new HashSet<string>();

            // The selector is created once here and handed down by reference, which keeps a single
            // selection across the whole tree.
            Selector = new ItemSelector() { Root = this, };
        }
        public ViewModel(ViewModel parent, Modification.Model.Modification modification)
        {
            Indent  = new GridLength(parent.Indent.Value + Step);
            Parent  = parent;

            Modifications = parent.Modifications;
            Modification  = modification;

            IsReadOnly = parent.IsReadOnly;

            // Shared by reference, so collapsing a node records its name in the one set that the
            // whole tree reads.
            CollapsedItems = parent.CollapsedItems;

            Selector = parent.Selector;
        }

        private const double Step = 20.0d;
        #region Parent
        public ViewModel Parent { get; protected set; }
        #endregion
        #region Selector
        public class ItemSelector
        {
            public ViewModel Root;
            public ViewModel Selected;
        }

        protected ItemSelector Selector { get; set; }
        #endregion
        #region Selected

        public ViewModel Selected
        {
            get { return Selector.Selected; }
            // Moves the single selection. The old and the new node each raise IsSelected, and the
            // root raises Selected, so a binding on the root follows a selection made on any node.
            set
            {
                var  old = Selector.Selected;
                     Selector.Selected = value;
                if (old != null)
                {
                    old.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected)));
                }
                if (value     != null)
                {
                    value.OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsSelected)));
                }
                if (Selector.Root != null)
                {
                    Selector.Root.OnPropertyChanged(new PropertyChangedEventArgs(nameof(Selected)));
                }
            }
        }

        public bool IsSelected
        {
            get { return Selected == this; }
            // Assigning false does nothing; a node loses its selection only when another node is
            // selected.
            set { if (value) Selected = this; }
        }
        #endregion
        #region CollapsedItems
        public HashSet<string> CollapsedItems { get; protected set; }
        #endregion
        #region Modifications
        public Modification.Model.Modifications Modifications { get; protected set; }
        #endregion
        #region Modification
        public Modification.Model.Modification Modification { get; protected set; }
        #endregion
        #region Indent
        public GridLength Indent { get; protected set; }
        #endregion
        #region Name
        public string Name
        {
            get { return Modification?.Name; }
        }
        #endregion
        #region Url
        public string Url { get; set; }
        #endregion
        #region Movie
        public string Movie { get; set; }
        #endregion
        #region Author
        public string Author { get; set; }
        #endregion
        #region Size
        public string Size
        {
            get
            {
                // A missing modification or package, or a total of 0 bytes, gives null rather than
                // a zero size.
                var size = Modification?.Package?.Sum(file => file.Size) ?? 0L;
                if (size > 0L)
                {
                    return VolumeConverter.FromBytes(size).ToString(0);
                }

                return null;
            }
        }
        #endregion
        #region Kind
        public Configuration.Model.Raw.Item.FormKind Kind { get; set; }
        #endregion
        #region Title
        public string Title { get; set; }
        #endregion
        #region Description
        public string Description { get; set; }
        #endregion
        #region Preview
        public string Preview { get; set; }
        #endregion
        #region IsReadOnly
        public bool IsReadOnly { get; protected set; }
        #endregion
        #region IsEnabled
        public bool IsEnabled
        {
            // Nodes without a modification count as enabled.
            get { return Modification?.Enabled ?? true; }
        }
        #endregion
        #region IsChecked
        public bool IsChecked
        {
            // Reads the shared list directly, so the result can differ from Status if the list was
            // changed elsewhere.
            get { return Modifications.Contains(Modification); }
            protected set
            {
                if (value)
                {
                    Check();

                    return;
                }

                Uncheck();
            }
        }
        #endregion
        #region IsGroup
        public bool IsGroup
        {
            // True only for direct children of the root; the root has no parent, so it is not a
            // group.
            get { return Selector.Root == Parent; }
        }
        #endregion
        #region IsLeaf
        public bool IsLeaf
        {
            get { return Count == 0; }
        }
        #endregion
        #region HasUrl
        public bool HasUrl
        {
            get { return !string.IsNullOrEmpty(Url); }
        }
        #endregion
        #region HasMovie
        public bool HasMovie
        {
            get { return !string.IsNullOrEmpty(Movie); }
        }
        #endregion
        #region Status
        public enum ItemStatus
        {
            Unchecked,
            Checked,
            PartiallyChecked
        }

        public ItemStatus status;
        public ItemStatus Status
        {
            get { return status; }
            // Every assignment resyncs list membership, even when Status is unchanged. Checked and
            // PartiallyChecked both add the modification and Unchecked removes it, while
            // PropertyChanged is raised only on a real change.
            set
            {
                IsChecked = value != ItemStatus.Unchecked;
                if  (status  != value)
                {
                    status  = value;

                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(Status)));
                }
            }
        }
        public void SetStatus()
        {
            CheckChildren();

            Status = ItemStatus.Checked;

            UpdateParentStatus();
        }
        public void ResetStatus()
        {
            UncheckChildren();

            Status = ItemStatus.Unchecked;

            UpdateParentStatus();
        }
        public void SwitchStatus()
        {
            // An unchecked node checks itself and its children; a partly or fully checked node
            // clears its whole subtree. The parent chain is then recalculated.
            using (new ContainerChangedLocker(Modifications))
            {
                switch (Status)
                {
                    case ItemStatus.Unchecked:
                        {
                            CheckChildren();

                            Status = ItemStatus.Checked;

                            break;
                        }
                    case ItemStatus.PartiallyChecked:
                        {
                            UncheckChildren();

                            Status = ItemStatus.Unchecked;

                            break;
                        }
                    case ItemStatus.Checked:
                        {
                            UncheckChildren();

                            Status = ItemStatus.Unchecked;

                            break;
                        }
                }

                UpdateParentStatus();
            }
        }
        /// <summary>
        /// Plain children are always checked, disabled radios are cleared, and of the enabled
        /// radios only the first in order is checked. Example: radio A, radio B and checkbox C, all
        /// enabled, end as A Checked, B Unchecked, C Checked, even if B was checked before. A
        /// child's subtree is rewritten only when that child's status actually changed, so an
        /// already checked child keeps its children as they were.
        /// </summary>
        private void CheckChildren()
        {
            var isExpected = false;
            foreach (var item in this)
            {
                var status = item.Status;
                switch (item.Kind)
                {
                    case Configuration.Model.Raw.Item.FormKind.RadioButton:
                        {
                            if  (item.IsEnabled)
                            {
                                // isExpected turns true after the first enabled radio is checked,
                                // so every later enabled radio is unchecked.
                                item.Status   = item.IsEnabled && isExpected
                                                    ? ItemStatus.Unchecked
                                                    : ItemStatus.Checked;
                                if (item.Status == ItemStatus.Checked)
                                {
                                    isExpected = true;
                                }
                            }
                            else
                            {
                                item.Status    = ItemStatus.Unchecked;
                            }

                            break;
                        }
                    default:
                        {
                            item.Status = ItemStatus.Checked;

                            break;
                        }
                }
                if  (status          != item.Status)
                {
                    if (item.Status   == ItemStatus.Checked)
                    {
                        item.CheckChildren();
                    }
                    else
                    {
                        item.UncheckChildren();
                    }
                }
            }
        }
        private void UncheckChildren()
        {
            foreach (var item in this)
            {
                item.Status = ItemStatus.Unchecked;

                item.UncheckChildren();
            }
        }
        /// <summary>
        /// Clears every radio child except excludeItem, together with its subtree; plain children
        /// are left as they are.
        /// </summary>
        private void UncheckOr(ViewModel excludeItem = null)
        {
            foreach (var item in this)
            {
                if (item.Kind == Configuration.Model.Raw.Item.FormKind.RadioButton &&
                    item         != excludeItem            )
                {
                    item.Status    = ItemStatus.Unchecked;
                    item.IsChecked = false;

                    item.UncheckChildren();
                }
            }
        }
        private void UpdateParentStatus()
        {
            // A radio clears its radio siblings whether it became checked or unchecked; the parent
            // then recomputes its own status from its children.
            if (Kind == Configuration.Model.Raw.Item.FormKind.RadioButton)
            {
                Parent?.UncheckOr(this);
            }

            Parent?.UpdateStatus();
        }
        /// <summary>
        /// Derives this node's status from its children and, if it changed, repeats on the parent
        /// so the change climbs to the root. A partly checked child makes this node partly checked.
        /// Otherwise the radios count as one choice that plain children must match. Example: one of
        /// two radios checked and 2 of 3 plain children checked gives PartiallyChecked; with all 3
        /// checked it gives Checked. A node with no children becomes Unchecked.
        /// </summary>
        public void UpdateStatus()
        {
            var oldStatus         = Status;
            var isPartiallyChecked = false;

            var checkedRadioCount     = 0;
            var checkedSelectedRadio = 0;

            var totalCheckCount = 0;
            var checkedCount   = 0;
            foreach (var item in this)
            {
                if  (item.Status == ItemStatus.PartiallyChecked)
                {
                    isPartiallyChecked = true;

                    // The remaining children are not counted because a partly checked child
                    // decides the result on its own.
                    break;
                }
                else if (item.Kind == Configuration.Model.Raw.Item.FormKind.RadioButton)
                {
                    ++checkedRadioCount;

                    if (item.Status != ItemStatus.Unchecked)
                    {
                        ++checkedSelectedRadio;
                    }
                }
                else
                {
                    ++totalCheckCount;
                    if (item.Status != ItemStatus.Unchecked)
                    {
                        ++checkedCount;
                    }
                }
            }
            if     (isPartiallyChecked)
            {
                Status = ItemStatus.PartiallyChecked;
            }
            else if (checkedRadioCount > 0)
            {
                if   (checkedSelectedRadio > 0)
                {
                    // With only radio children, totalCheckCount is 0, so a chosen radio alone
                    // gives Checked.
                    Status = checkedCount < totalCheckCount
                                  ? ItemStatus.PartiallyChecked
                                  : ItemStatus.Checked;
                }
                else
                {
                    // No radio is chosen, so this node is at most partly checked, even if every
                    // plain child is checked.
                    Status = checkedCount > 0
                                  ? ItemStatus.PartiallyChecked
                                  : ItemStatus.Unchecked;
                }
            }
            else if (checkedCount > 0)
            {
                Status = checkedCount < totalCheckCount
                              ? ItemStatus.PartiallyChecked
                              : ItemStatus.Checked;
            }
            else
            {
                Status = ItemStatus.Unchecked;
            }

            if  (oldStatus != Status)
            {
                if (Kind == Configuration.Model.Raw.Item.FormKind.RadioButton)
                {
                    Parent?.UncheckOr(this);
                }

                Parent?.UpdateStatus();
            }
        }
        #endregion
        #region IsExpandable
        public bool IsExpandable
        {
            get { return Count > 0; }
        }
        #endregion
        #region IsExpanded
        public bool IsExpanded
        {
            // State is keyed by Name in the shared set, so nodes start expanded and nodes with the
            // same name expand and collapse together.
            get { return !CollapsedItems.Contains(Name); }
            set
            {
                if (IsExpanded != value)
                {
                    if (value) Expand  ();
                    else       Collapse();

                    OnPropertyChanged(new PropertyChangedEventArgs(nameof(IsExpanded)));
                }
            }
        }
        #endregion
        #region INotifyContainerChanged
        /// <summary>
        /// These members forward to the shared modification list, so every node in the tree raises
        /// and receives the same container events.
        /// </summary>
        public void Suspend()
        {
            Modifications.Suspend();
        }
        public void Resume()
        {
            Modifications.Resume();
        }
        public event NotifyContainerChangedEventHandler ContainerChanged
        {
            add    { Modifications.ContainerChanged += value; }
            remove { Modifications.ContainerChanged -= value; }
        }
        public void NotifyContainerChanged()
        {
            Modifications.NotifyContainerChanged();
        }
        #endregion
        #region Find
        /// <summary>
        /// Depth-first search that starts with this node and returns the first node whose
        /// modification name matches, or null.
        /// </summary>
        public ViewModel Find(string name)
        {
            if (Name  == name)
            {
                return this;
            }
            foreach (var item in this)
            {
                var result = item.Find(name);
                if (result != null)
                {
                    return result;
                }
            }
            return null;
        }
        #endregion
        #region Check & Uncheck
        /// <summary>
        /// Check and Uncheck change only the list and raise its container notification; the Status
        /// of this or any other node is not touched.
        /// </summary>
        private void Check()
        {
            Modifications.Add(Modification);

            NotifyContainerChanged();
        }
        private void Uncheck()
        {
            Modifications.Remove(Modification);

            NotifyContainerChanged();
        }
        #endregion
        #region Expand & Collapse
        public void Expand()
        {
            CollapsedItems.Remove(Name);
        }
        public void Collapse()
        {
            CollapsedItems.Add(Name);
        }
        #endregion
    }
}

/*
 * Keeps at most one item active in an observable collection by linking Active to each item's
 * IsActive flag. Every stored item is subscribed to IsActiveChanged, and an item that turns active
 * becomes Active, which clears the previous one. Null items are ignored on insert and replace.
 * Insertions, removals, replacements and clearing each keep Active and the subscriptions
 * consistent.
 */
using System;
using System.Collections.ObjectModel;
using System.Xml.Serialization;
using System.Windows;

using Geometry = System.Windows.Media.Geometry;
using Brushes = System.Windows.Media.Brushes;

namespace Dravaza.Control.Model
{
	public class ImageItems<T> : ObservableCollection<T>, IImageItems<T> where T : IImageItem
	{
		#region Internal

		protected override void ClearItems()
		{
			// Clearing Active first turns off the active item's flag while the collection still
			// knows it, and then each handler is detached.
			Active = default(T);

			foreach (T item in this)
				item.IsActiveChanged -= OnIsActiveChanged;

			base.ClearItems();
		}

		protected override void InsertItem(int index, T item)
		{
			if (item != null)
			{
				base.InsertItem(index, item);
				item.IsActiveChanged += OnIsActiveChanged;

				// An item inserted already active takes over, so the previously active item is
				// switched off.
				if (item.IsActive)
					Active = item;
			}
		}

		protected override void RemoveItem(int index)
		{
			T item = this[index];

			if (item.IsActive)
				Active = default(T);

			item.IsActiveChanged -= OnIsActiveChanged;

			base.RemoveItem(index);
		}

		protected override void SetItem(int index, T item)
		{
			if (item != null)
			{
				T old = this[index];

				base.SetItem(index, item);

				item.IsActiveChanged += OnIsActiveChanged;

				// Replacing the active item hands activity to the newcomer: Active = item sets its
				// flag to true even if it was inactive.
				if (old.IsActive || item.IsActive)
					Active = item;

				old.IsActiveChanged -= OnIsActiveChanged;
			}
		}
		#endregion

		#region Public

		public bool IsEmpty { get { return Count == 0; } }

		T active;
		public T Active
		{
			get { return active; }
			set
			{
				if (!ReferenceEquals(active, value))
				{
					T old = active;
					if (old != null && old.IsActive)
					{
						// The handler is detached around each flag change so that
						// OnIsActiveChanged does not re-enter this setter halfway through the
						// swap.
						old.IsActiveChanged -= OnIsActiveChanged;
						old.IsActive = false;
						old.IsActiveChanged += OnIsActiveChanged;
					}

					active = value;

					if (active != null && !active.IsActive)
					{
						active.IsActiveChanged -= OnIsActiveChanged;
						active.IsActive = true;
						active.IsActiveChanged += OnIsActiveChanged;
					}

					ActiveChanged?.Invoke(this, value);
				}
			}
		}
		#endregion

		#region Events

		public event EventHandler<T> ActiveChanged;
		#endregion

		#region Handlers

		void OnIsActiveChanged(object sender, bool isActive)
		{
			// If B turns true while A is active, Active becomes B and A's flag is cleared. If the
			// active item turns false, Active becomes default.
			Active = isActive ? (T)sender : default(T);
		}
		#endregion
	}
}

/*
 * Base for a collection of view-model wrappers that mirrors a model collection. Subclasses supply
 * Generate to wrap a model item and GetModel to unwrap one. OnModelChanged turns each change
 * notification into inserts or removals, matching wrappers to models by reference. A property
 * change for IsEmpty is raised after every notification.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System;
using System.Collections.Specialized;

namespace Dravaza.Control.ViewModel
{
	public abstract class ObservableViewModel<M, VM> : ObservableCollection<VM>
	{
		#region Internal

		protected abstract VM Generate(M item);
		protected abstract M GetModel(VM item);
		#endregion

		#region Public

		public bool IsEmpty { get { return Count == 0; } }
		#endregion

		#region Protected

		protected void OnModelChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Reset:
					// A reset only clears the wrappers and does not re-read the model, which fits
					// a model that resets only when cleared.
					Clear();
					break;
				case NotifyCollectionChangedAction.Add:
					Add(e.NewStartingIndex, e.NewItems);
					break;
				case NotifyCollectionChangedAction.Remove:
					{
						Remove(e.OldItems);
						break;
					}
				// A move or a replacement is handled as remove then reinsert, which creates fresh
				// wrappers at the new index.
				case NotifyCollectionChangedAction.Replace:
				case NotifyCollectionChangedAction.Move:
					{
						Remove(e.OldItems);
						Add(e.NewStartingIndex, e.NewItems);
						break;
					}
			}

			// This is raised for every notification, even when the count does not cross zero.
			OnPropertyChanged(new PropertyChangedEventArgs("IsEmpty"));
		}

		protected void Add(int index, System.Collections.IEnumerable items)
		{
			// Insertion keeps the model's order: adding x and y at index 2 puts their wrappers at
			// 2 and 3.
			foreach (M item in items)
				Insert(index++, Generate(item));
		}

		protected void Remove(System.Collections.IEnumerable items)
		{
			// When no wrapper matches, Find returns default(VM), and that value is passed to
			// Remove like any other.
			foreach (M item in items)
				Remove(Find(item));
		}

		protected VM Find(M model)
		{
			// Matching is by reference, so two distinct but equal model objects stay separate
			// wrappers.
			return this.Where(item => ReferenceEquals(GetModel(item), model)).FirstOrDefault();
		}

		protected int IndexOf(M model)
		{
			return IndexOf(Find(model));
		}
		#endregion
	}
}

/*
 * Keeps visible statuses sorted by ascending priority and shows the View of the last,
 * highest-priority entry as the content of a ContentControl. Each Add or Remove recomputes that
 * content under the list lock. The content is then set through the view's dispatcher, and command
 * states are requeried.
 */
using System.Windows.Controls;
using System.Collections.Generic;
using System;
using System.Windows.Input;

namespace Dravaza.Control.Context
{

	public class Statuses : IDisposable
	{
		protected ContentControl view;
		public List<Status> Model = new List<Status>();

		public Statuses() {}

		public void Dispose()
		{
			View = null;
			Model = null;
		}

		public ContentControl View
		{
			get { return view; }
			set
			{
				view = value;
				Update();
			}
		}

		protected object Content
		{
			get { return View == null ? null : View.Content; }
			set
			{
				if (View != null)
				{
					View.Dispatcher.Invoke(delegate
					{
						View.Content = value;
						CommandManager.InvalidateRequerySuggested();
					});
				}
			}
		}

		public void Add(Status status)
		{
			lock (Model)
				Model.Insert(IndexFor(status.Priority), status);

			Update();
		}

		public void Remove(Status status)
		{
			lock (Model)
				Model.Remove(status);

			Update();
		}

		void Update()
		{
			object content = null;

			lock (Model)
				content = Model.Count > 0 ? Model[Model.Count - 1].View : null;

			Content = content;
		}

		/// <summary>
		/// Returns the first index whose priority is higher, so a new entry goes after others of
		/// equal priority. For example, with [Default, Permanent], adding Temporary gives index 1,
		/// and a second Permanent goes to the end and is shown.
		/// </summary>
		int IndexFor(Status.StatusPriority priority)
		{
			for (int i = 0; i < Model.Count; ++i)
				if (Model[i].Priority > priority)
					return i;

			return Model.Count;
		}
	}
}

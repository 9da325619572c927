/*
 * Tracks a status entry that joins or leaves a shared Statuses list through IsVisible: true
 * inserts it by priority and false removes it. Setting Model also sets ViewModel, which becomes
 * the DataContext of View when View is a ContentControl. Dispose hides the entry and clears its
 * model.
 */
using System.Windows.Controls;
namespace Dravaza.Control.Context
{
	public abstract class Status
	{
		protected Statuses Statuses;

		public enum StatusPriority
		{
			Default,
			Temporary,
			Permanent
		}

		public Status(StatusPriority priority, Statuses statuses)
		{
			Priority = priority;

			Statuses = statuses;
		}
		public virtual void Dispose()
		{
			IsVisible = false;
			Model = null;
		}

		bool isVisible;
		public bool IsVisible {
			get { return isVisible; }
			set
			{
				// Only a real change calls Add or Remove, so setting true twice does not insert
				// the entry twice.
				if (isVisible != value)
				{
					isVisible = value;

					if (isVisible)
						Statuses.Add(this);
					else 
						Statuses.Remove(this);
				}
			}
		}

		public StatusPriority Priority { get; protected set; }

		protected object model;
		public virtual object Model
		{
			get { return model; }
			set
			{
				if (model != value)
				{
					model = value;

					ViewModel = value;
				}
			}
		}

		object viewModel;
		public virtual object ViewModel
		{
			get { return viewModel; }
			protected set
			{
				if (viewModel != value)
				{
					viewModel = value;

					// DataContext is pushed only when the view-model changes, so in this class a
					// View assigned later does not receive the current value.
					if (View is ContentControl)
						(View as ContentControl).DataContext = value;
				}
			}
		}

		public abstract object View { get; set; }
	}
}

/*
 * Copies whether any clients exist into the clients view's status. It refreshes when the model is
 * swapped and when clients are added or removed. Replacing the view moves the subscriptions and
 * refreshes at once.
 */
namespace SelreVik.ModStation.DarkFlat.Clients.Handler
{
	public class FirstStart
	{
		private View view;

		public View View
		{
			get { return view; }
			set
			{
				if(view != value)
				{
					Unsubscribe(view);
					view = value;
					Subscribe(view);
					Update();
				}
			}
		}

		private void Subscribe(View view)
		{
			if(view != null)
			{
				view.ModelChanged += OnModelChanged;
				view.Added += OnAdded;
				view.Removed += OnRemoved;
			}
		}

		private void Unsubscribe(View view)
		{
			if(view != null)
			{
				view.ModelChanged -= OnModelChanged;
				view.Added -= OnAdded;
				view.Removed -= OnRemoved;
			}
		}

		public bool IsFirstStart
		{
			// Both flags read and write View.Status directly, so a view must be set before either
			// flag is used.
			get { return View.Status.IsFirstStart; }
			set { View.Status.IsFirstStart = value; }
		}

		public bool HasClients
		{
			get { return View.Status.HasClients; }
			set { View.Status.HasClients = value; }
		}

		private void OnRemoved(object sender, Engine.Model.Client e)
		{
			Update();
		}

		private void OnAdded(object sender, Engine.Model.Client e)
		{
			Update();
		}

		private void OnModelChanged(object sender, Engine.Model.Clients e)
		{
			Update();
		}

		private void Update()
		{
			// Only HasClients is refreshed here. IsFirstStart keeps whatever value was last
			// assigned.
			HasClients = Factory.HasClients;
		}
	}
}

/*
 * Mirrors a model image collection as wrappers made by Generate and follows the model's changes
 * and its active item. Assigning Model detaches the old handlers, clears the wrappers, wraps each
 * model item in order, then subscribes. Active and ActiveChanged find a wrapper by reference to
 * its model item.
 */
using Dravaza.Control.Model;

namespace Dravaza.Control.ViewModel
{
	public class ImageItems<T> : ObservableViewModel<T, IImageItem<T>>, IImageItems<T> where T : IImageItem
	{
		private Dravaza.Control.Model.IImageItems<T> model;
		public Dravaza.Control.Model.IImageItems<T> Model
		{
			get { return model; }
			set
			{
				if (model != value)
				{
					if (model != null)
					{
						model.CollectionChanged -= OnModelChanged;
						model.ActiveChanged -= OnActiveChanged;
					}

					model = value;

					Clear();

					if (model != null)
					{
						foreach (T item in model)
							Add(Generate(item));

						// Handlers are attached after the initial copy, so later model changes
						// arrive only as events applied to an already matching list.
						model.CollectionChanged += OnModelChanged;
						model.ActiveChanged += OnActiveChanged;
					}
				}
			}
		}

		public IImageItem<T> Active
		{
			get { return Model != null && Model.Active != null ? Find(Model.Active) : null; }
		}

		public event System.EventHandler<IImageItem<T>> ActiveChanged;

		private void OnActiveChanged(object sender, T e)
		{
			// Find yields null when e is default or has no wrapper, so subscribers may receive
			// null when activity is cleared.
			ActiveChanged?.Invoke(this, Find(e));
		}

		protected override IImageItem<T> Generate(T item)
		{
			return new ImageItem<T>(item);
		}

		protected override T GetModel(IImageItem<T> item)
		{
			return item == null ? default(T) : item.Model;
		}
	}
}

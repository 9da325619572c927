/*
 * Wraps a model image item for binding. Key and IsActive read and write the model, and the model's
 * IsActiveChanged is raised again as PropertyChanged for IsActive. Dispose detaches that handler,
 * which the model holds until then.
 */
using System.ComponentModel;

namespace Dravaza.Control.ViewModel
{
	/// <summary>
	/// Wrapper around one model image item; IsActive follows the model's IsActiveChanged.
	/// </summary>
	public class ImageItem<T> : IImageItem<T> where T : Control.Model.IImageItem
	{
		public ImageItem(T model)
		{
			Model = model;
			Model.IsActiveChanged += OnIsActiveChanged;
		}

		public void Dispose()
		{
			Model.IsActiveChanged -= OnIsActiveChanged;
		}

		public T Model { get; private set; }

		public string Key { get { return Model.Key; } }

		public bool IsActive
		{
			get { return Model.IsActive; }
			set { Model.IsActive = value; }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		protected void OnPropertyChanged(string name)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
		}

		void OnIsActiveChanged(object sender, bool isActive)
		{
			OnPropertyChanged(nameof(IsActive));
		}
	}
}

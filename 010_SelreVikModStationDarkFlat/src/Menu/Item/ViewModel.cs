/*
 * Wraps a menu item model for binding. The shown name is looked up through the resources from the
 * model's Name, and IsActive passes through to the model. PropertyChanged is raised when the
 * model's IsActive changes, when the application language changes, or when SeparatorVisibility
 * gets a new value.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace SelreVik.ModStation.DarkFlat.Menu.Item
{
	public class ViewModel : IDisposable, INotifyPropertyChanged
	{
		private Model model;
		public Visibility separatorVisibility = Visibility.Hidden;

		public void Dispose()
		{
			this.Model = null;
		}

		public event PropertyChangedEventHandler PropertyChanged;

		public Model Model
		{
			get
			{
				return this.model;
			}
			set
			{
				// The old model is unsubscribed before the new one is subscribed, so the view
				// model keeps at most one pair of handlers. Assigning null, as Dispose does,
				// leaves it subscribed to nothing.
				if (this.model != value)
				{
					this.Unsubscribe(this.model);
					this.model = value;
					this.Subscribe(this.model);
				}
			}
		}

		private void Subscribe(Model model)
		{
			if (model != null)
			{
				Dravaza.Application.Language.CurrentChanged += this.OnLanguageChanged;
				model.IsActiveChanged += this.OnIsActiveChanged;
			}
		}

		private void Unsubscribe(Model model)
		{
			if (model != null)
			{
				model.IsActiveChanged -= this.OnIsActiveChanged;
				Dravaza.Application.Language.CurrentChanged -= this.OnLanguageChanged;
			}
		}

		public string Name
		{
			get
			{
				return Dravaza.Resources.Message(this.model?.Name);
			}
		}

		public bool IsActive
		{
			get
			{
				// With no model, IsActive reads false and writes to it are ignored.
				return this.model?.IsActive ?? false;
			}
			set
			{
				if (this.model != null)
				{
					this.model.IsActive = value;
				}
			}
		}

		public Visibility SeparatorVisibility
		{
			get
			{
				return this.separatorVisibility;
			}
			set
			{
				if (this.separatorVisibility != value)
				{
					this.separatorVisibility = value;
					this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.SeparatorVisibility)));
				}
			}
		}

		private void OnIsActiveChanged(object sender, bool e)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.IsActive)));
		}

		private void OnLanguageChanged(object sender, Dravaza.Application.Model.Language e)
		{
			this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(this.Name)));
		}
	}
}

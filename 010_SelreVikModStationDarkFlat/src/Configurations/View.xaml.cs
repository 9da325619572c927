using System;
using System.Diagnostics.Contracts;
using System.Windows.Controls;
using States = SelreVik.ModStation.Background.Configurations.Model.States;
using SelreVik.ModStation.Configuration.Model;

namespace SelreVik.ModStation.DarkFlat.Configurations
{
	/// <summary>
	/// Логика взаимодействия для View.xaml
	/// </summary>
	public partial class View : UserControl
	{
		private SelreVik.ModStation.Configuration.Model.Configurations model;
		public Handlers Handler;

		public View()
		{
			this.InitializeComponent();
		}

		public SelreVik.ModStation.Configuration.Model.Configurations Model
		{
			get
			{
				return this.model;
			}
			set
			{
				// Locks on the control itself, so concurrent setters compare and assign one at a
				// time.
				lock (this)
				{
					if (this.model == value)
						return;

					this.model = value;
				}

				var app = System.Windows.Application.Current;
				// With no running Application, the model is still stored but ModelChanged is not
				// raised.
				if (app == null)
					return;

				// Invoke runs the handlers synchronously on the UI thread once the lock is released,
				// so a UI-thread setter never waits on a worker that waits for the UI thread. The
				// setter returns only after they finish.
				app.Dispatcher.Invoke(() =>
				{
					this.ModelChanged?.Invoke(this, value);
				});
			}
		}

		public event EventHandler<SelreVik.ModStation.Configuration.Model.Configurations> ModelChanged;

		public States State
		{
			get
			{
				return this.Status.Model.State;
			}
			set
			{
				this.Status.Model.State = value;
			}
		}

		/// <summary>
		/// Handlers attach directly to the Status child's model, which also holds State itself.
		/// </summary>
		public event EventHandler<States> StateChanged
		{
			add
			{
				this.Status.Model.StateChanged += value;
			}

			remove
			{
				this.Status.Model.StateChanged -= value;
			}
		}

		/// <summary>
		/// Stored by the Status child control, not here.
		/// </summary>
		public bool IsFirstStart
		{
			get
			{
				return this.Status.IsFirstStart;
			}
			set
			{
				this.Status.IsFirstStart = value;
			}
		}

		public bool IsProlonged
		{
			get
			{
				return this.Status.IsProlonged;
			}
			set
			{
				this.Status.IsProlonged = value;
			}
		}

		public event EventHandler<bool> IsProlongedChanged
		{
			add
			{
				this.Status.IsProlongedChanged += value;
			}

			remove
			{
				this.Status.IsProlongedChanged -= value;
			}
		}
	}
}

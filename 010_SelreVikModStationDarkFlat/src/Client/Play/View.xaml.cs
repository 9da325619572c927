using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Client.Play
{
	/// <summary>
	/// The Play button of the active client with its status.
	/// </summary>
	public partial class View : UserControl
	{
		public View()
		{
			InitializeComponent();
		}

		private Engine.Model.Client model;

		public Engine.Model.Client Model
		{
			get { return model; }
			set { ViewModel = Factory.ViewModel(model = value); }
		}

		private ViewModel viewModel;

		public ViewModel ViewModel
		{
			get { return viewModel; }
			set { DataContext = viewModel = value; }
		}

		public Handlers Handler;
	}
}

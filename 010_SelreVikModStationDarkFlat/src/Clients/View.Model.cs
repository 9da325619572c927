/*
 * Mirrors a clients model as a collection of client view models, rebuilt whenever the model is
 * replaced.
 */
using Dravaza.Control.ViewModel;

namespace SelreVik.ModStation.DarkFlat.Clients
{
	public class ViewModel : ObservableViewModel<Engine.Model.Client, Client.ViewModel>
	{
		private Engine.Model.Clients model = null;
		public Engine.Model.Clients Model
		{
			get { return model; }
			set
			{
				if(model != value)
				{
					if(model != null)
					{
						model.CollectionChanged -= OnModelChanged;
					}
					model = value;
					// Items are cleared and then regenerated one per client before listening
					// starts again, so a null model leaves the list empty.
					Clear();
					if(model != null)
					{
						foreach(var value_ in model)
						{
							Add(Generate(value_));
						}
						model.CollectionChanged += OnModelChanged;
					}
				}
			}
		}

		protected override Client.ViewModel Generate(Engine.Model.Client model)
		{
			return Client.Factory.ViewModel(model);
		}

		protected override Engine.Model.Client GetModel(Client.ViewModel viewModel)
		{
			return viewModel?.Model;
		}
	}
}

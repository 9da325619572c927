/*
 * Creates client status models and view models, and gives a view a new status model only when it
 * has none.
 */
namespace SelreVik.ModStation.DarkFlat.Clients.Status
{
	public static class Factory
	{
		public static Model Model()
		{ return new Model(); }

		public static ViewModel ViewModel(Model model)
		{ return new ViewModel { Model = model }; }

		public static View Build(View view)
		{
			if(view != null && view.Model == null)
			{
				view.Model = Model();
			}
			return view;
		}
	}
}

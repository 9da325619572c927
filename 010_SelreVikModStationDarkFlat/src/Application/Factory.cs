/*
 * Builds the application view with a status model already attached, and a handler set whose state
 * processor works on that view.
 */
using System.Windows;
using Dravaza.Application.Handler;

namespace SelreVik.ModStation.DarkFlat.Application
{
	public static class Factory
	{
		public static View View()
		{
			var view = new View();
			Status.Factory.Build(view.Status);
			return view;
		}

		public static Handlers Handler(View view)
		{
			return new Handlers
			{
				StateProcessor = new Handler.StateProcessor { View = view },
			};
		}
	}
}

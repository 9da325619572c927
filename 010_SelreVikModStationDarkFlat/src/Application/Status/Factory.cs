/*
 * Creates status models and view models, adds a status model to a view that lacks one, and picks
 * the welcome image path on first use.
 */
using System;
using System.IO;
using Dravaza.Model;
using SelreVik.ModStation.DarkFlat.Properties;

namespace SelreVik.ModStation.DarkFlat.Application.Status
{
	public static class Factory
	{
		public static Model Model()
		{ return new Model(); }

		public static ViewModel ViewModel(Model model, Background.Model downloadProgress)
		{ return new ViewModel(model, downloadProgress); }

		public static View Build(View view)
		{
			if(view != null && view.Model == null)
			{
				view.Model = Model();
			}
			return view;
		}

		public static class Image
		{
			private static String path = null;

			public static String Path
			{
				get
				{
					if(String.IsNullOrEmpty(path))
					{
						// Next(1, 6) excludes its upper bound, so the value is 1 to 5. It is
						// formatted into the resource string once, logged, and cached for later
						// calls.
						var value = new Random().Next(1, 6);
						path = String.Format(Resources.WelcomeUri, value);
						Dravaza.Logger.Log($"[Welcome]: {path}");
					}
					return path;
				}
			}
		}
	}
}

/*
 * Hands out one lazily created shared Statuses instance through Instance and Generate. Build
 * returns the given context unchanged.
 */
using Dravaza.Control.Context;

namespace Dravaza.Control.Factory.Context
{
	public static class Statuses
	{
		#region Internal

		private static Dravaza.Control.Context.Statuses statuses;

		public static Dravaza.Control.Context.Statuses Instance {
			get
			{
				if (statuses == null)
					statuses = new Dravaza.Control.Context.Statuses();

				return statuses;
			}
		}
		#endregion

		#region Public

		public static Dravaza.Control.Context.Statuses Generate()
		{
			return Instance;
		}

		public static Dravaza.Control.Context.Statuses Build(Dravaza.Control.Context.Statuses context)
		{
			return context;
		}
		#endregion
	}
}

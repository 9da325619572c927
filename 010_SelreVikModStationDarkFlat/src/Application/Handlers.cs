/*
 * Holds the application's handlers, and disposing it disposes the state processor it holds.
 */
using System;
using Dravaza.Application.Handler;

namespace SelreVik.ModStation.DarkFlat.Application
{
	public class Handlers : IDisposable
	{
		public Handler.StateProcessor StateProcessor;

		public void Dispose()
		{
			StateProcessor.Dispose();
		}
	}
}

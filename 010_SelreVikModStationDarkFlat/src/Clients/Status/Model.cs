/*
 * Holds the first-start and has-clients flags for the clients view, and both start as false.
 */
using System;

namespace SelreVik.ModStation.DarkFlat.Clients.Status
{
	public class Model
	{
		private bool isFirstStart = false;
		public bool IsFirstStart
		{
			get { return isFirstStart; }
			set
			{
				// Events fire only when the value really changes, so assigning false to a new
				// model raises nothing.
				if(isFirstStart != value)
				{
					isFirstStart = value;
					IsFirstStartChanged?.Invoke(this, value);
				}
			}
		}
		public event EventHandler<bool> IsFirstStartChanged;

		private bool hasClients = false;
		public bool HasClients
		{
			get { return hasClients; }
			set
			{
				if(hasClients != value)
				{
					hasClients = value;
					HasClientsChanged?.Invoke(this, value);
				}
			}
		}
		public event EventHandler<bool> HasClientsChanged;
	}
}

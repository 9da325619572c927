/*
 * Uses the engine's append-client handler unchanged in this namespace.
 */
using System.Windows;

namespace SelreVik.ModStation.DarkFlat.Clients.Handler
{
	public class AppendClient : Engine.Handler.Model.AppendClient
	{
	}
}

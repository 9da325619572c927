/*
 * Contract for a view that exposes a settable UIElement context.
 */
using System.Windows;
namespace Dravaza.Control
{
	public interface IView
	{
		UIElement Context { get; set; }
	}
}

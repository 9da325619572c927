/*
 * An item with a read-only key, a settable active flag, and an event carrying a boolean.
 */
using System.Windows;
using Geometry = System.Windows.Media.Geometry;
using System;

namespace Dravaza.Control.Model
{
	public interface IImageItem
	{
		bool IsActive { get; set; }
		string Key { get; }

		event EventHandler<bool> IsActiveChanged;
	}
}

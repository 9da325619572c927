using System.Windows.Controls;

namespace Dravaza.Control.View
{
	/// <summary>
	/// Scroll viewer of a panel whose content re-raises its mouse-wheel events to it; ScrollViewer's
	/// own OnMouseWheel scrolls on them.
	/// </summary>
	public class ScrollPanel : ScrollViewer
	{
	}
}

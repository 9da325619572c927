/*
 * Declares the handler signature for events that carry ResizeBorderEventArgs.
 */
namespace Dravaza.Application.View
{
    public delegate void ResizeBorderEventHandler(object sender, ResizeBorderEventArgs e);
}

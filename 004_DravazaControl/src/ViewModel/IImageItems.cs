/*
 * View-model over a model image collection that exposes emptiness, the wrapper of the active item,
 * and an event when that changes.
 */
using System;
using System.ComponentModel;

namespace Dravaza.Control.ViewModel
{
	public interface IImageItems<T> : INotifyPropertyChanged where T : Dravaza.Control.Model.IImageItem
	{
		bool IsEmpty { get; }
		IImageItem<T> Active { get; }

		event EventHandler<IImageItem<T>> ActiveChanged;
	}
}

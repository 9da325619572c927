/*
 * View-model wrapper for a model item that exposes its key and active flag, can be disposed, and
 * reports property changes.
 */
using System.ComponentModel;
using System;

namespace Dravaza.Control.ViewModel
{
	public interface IImageItem<T> : IDisposable, INotifyPropertyChanged where T : Control.Model.IImageItem
	{
		T Model { get; }
		string Key { get; }
		bool IsActive { get; set; }
	}
}

/*
 * An observable collection of image items that can report emptiness, holds one active item, and
 * signals when it changes.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Dravaza.Control.Model
{
	public interface IImageItems<T> : ICollection<T>, INotifyCollectionChanged where T : IImageItem
	{
		bool IsEmpty { get; }
		T Active { get; set; }

		event EventHandler<T> ActiveChanged;
	}
}

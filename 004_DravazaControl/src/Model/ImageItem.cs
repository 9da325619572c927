/*
 * A keyed item whose IsActive setter raises IsActiveChanged with the new value, but only when the
 * value differs. Both properties are excluded from XML serialization.
 */
using System.Xml.Serialization;
using System;

namespace Dravaza.Control.Model
{
	public class ImageItem : IImageItem
	{
		private bool isActive;

		public ImageItem(string key, bool isActive = false)
		{
			Key = key;
			// This runs before anyone can subscribe, so starting active raises the event with no
			// handlers attached.
			IsActive = isActive;
		}

		#region Parameters

		[XmlIgnore]
		public string Key { get; protected set; }

		[XmlIgnore]
		public bool IsActive
		{
			get { return isActive; }
			set
			{
				if (isActive != value)
				{
					isActive = value;
					IsActiveChanged?.Invoke(this, value);
				}
			}
		}
		#endregion

		#region Events

		public event EventHandler<bool> IsActiveChanged;
		#endregion
	}
}

using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace Dravaza.Control
{
	/// <summary>
	/// Loads an item's images (normal, highlight, active) and picks the one for its key and state.
	/// </summary>
	public static class ImageItemConverter
	{
		public static BitmapImage Load(string uri)
		{
			return new BitmapImage(new Uri(uri, UriKind.RelativeOrAbsolute));
		}

		public static List<BitmapImage> Load(string normal, string highlight, string active)
		{
			return new List<BitmapImage> { Load(normal), Load(highlight), Load(active) };
		}

		/// <summary>
		/// Values are the key, IsActive and IsMouseOver; active wins over highlight. A key with no
		/// images gives no image.
		/// </summary>
		public static object Select(Dictionary<string, List<BitmapImage>> images, object[] values)
		{
			List<BitmapImage> list;

			if (values == null || values.Length == 0 || !(values[0] is string) || !images.TryGetValue((string)values[0], out list))
				return null;

			if (values.Length > 1 && AsBoolean(values[1]))
				return list[2];

			return values.Length > 2 && AsBoolean(values[2]) ? list[1] : list[0];
		}

		public static bool AsBoolean(object value)
		{
			return value is bool && (bool)value;
		}
	}
}

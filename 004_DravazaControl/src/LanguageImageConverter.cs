using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Dravaza.Control
{
	/// <summary>
	/// Image of a language picker item: values are the language key, IsActive and IsMouseOver.
	/// </summary>
	public class LanguageImageConverter : IMultiValueConverter
	{
		public static Dictionary<string, List<BitmapImage>> Images = new Dictionary<string, List<BitmapImage>>();

		public object Convert(object[] values, Type type, object parameter, CultureInfo culture) => ImageItemConverter.Select(Images, values);

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
	}
}

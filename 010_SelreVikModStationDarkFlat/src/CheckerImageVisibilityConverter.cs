/*
 * One-way converter that hides an element when ImageConverter.AsBoolean reports true for the bound
 * value and shows it otherwise; converting back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using ImageConverter = Dravaza.Control.ImageItemConverter;

namespace SelreVik.ModStation.DarkFlat
{
    public class CheckerImageVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type type, object parameter, CultureInfo culture) => ImageConverter.AsBoolean(value) ? Visibility.Collapsed : Visibility.Visible;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

/*
 * Maps a modification group to its icon: a static table keyed by group name holds normal,
 * highlight and active images, and conversion hands the table and the bound values to
 * ImageConverter.Select.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;
using SelreVik.ModStation.DarkFlat.Properties;
using ImageConverter = Dravaza.Control.ImageItemConverter;

namespace SelreVik.ModStation.DarkFlat
{
    public class GroupImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// The table is loaded once with the class, and each entry lists its images in the same
        /// normal, highlight, active order, so a new group needs an entry in that order.
        /// </summary>
        public static Dictionary<string, List<BitmapImage>> Images = new Dictionary<string, List<BitmapImage>>
        {
            { "Crosshair", ImageConverter.Load(Resources.Crosshair_NormalUri, Resources.Crosshair_HighlightUri, Resources.Crosshair_ActiveUri) },
            { "HudLib", ImageConverter.Load(Resources.HudLib_NormalUri, Resources.HudLib_HighlightUri, Resources.HudLib_ActiveUri) },
            { "ShipIcons", ImageConverter.Load(Resources.ShipIcons_NormalUri, Resources.ShipIcons_HighlightUri, Resources.ShipIcons_ActiveUri) },
            { "ShipShell", ImageConverter.Load(Resources.ShipShell_NormalUri, Resources.ShipShell_HighlightUri, Resources.ShipShell_ActiveUri) },
            { "Other", ImageConverter.Load(Resources.Other_NormalUri, Resources.Other_HighlightUri, Resources.Other_ActiveUri) },
            { "Port", ImageConverter.Load(Resources.Port_NormalUri, Resources.Port_HighlightUri, Resources.Port_ActiveUri) },
            { "UI", ImageConverter.Load(Resources.UInterface_NormalUri, Resources.UInterface_HighlightUri, Resources.UInterface_ActiveUri) },
        };

        /// <summary>
        /// Select alone chooses the entry and the image from the values array; this class only
        /// supplies the table.
        /// </summary>
        public object Convert(object[] values, Type type, object parameter, CultureInfo culture) => ImageConverter.Select(Images, values);

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}

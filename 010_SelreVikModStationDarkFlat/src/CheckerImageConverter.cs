/*
 * Picks the check-state icon for an item from two bound values, its form kind and its status, and
 * reads the image from one of two preloaded lists of three images, one for radio buttons and one
 * for check boxes.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using SelreVik.ModStation.Configuration.Model.Raw;
using ItemStatus = SelreVik.ModStation.DarkFlat.Modifications.Item.ViewModel.ItemStatus;
using SelreVik.ModStation.DarkFlat.Properties;

using ImageConverter = Dravaza.Control.ImageItemConverter;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;

namespace SelreVik.ModStation.DarkFlat
{
    public class CheckerImageConverter : IMultiValueConverter
    {
        /// <summary>
        /// Returns the images in unchecked, checked, partially order, which must stay in step with
        /// the Index enum used to read them.
        /// </summary>
        public static List<BitmapImage> Load(string uncheckedUri, string checkedUri, string partiallyUri) => new List<BitmapImage>
        {
            ImageConverter.Load(uncheckedUri),
            ImageConverter.Load(checkedUri),
            ImageConverter.Load(partiallyUri),
        };

        /// <summary>
        /// The partially slot reuses the checked image, so a partially checked radio button shows
        /// as checked.
        /// </summary>
        public static List<BitmapImage> RadioButtonIcons = Load(Resources.RadioButton_Unchecked_NormalUri, Resources.RadioButton_Checked_NormalUri, Resources.RadioButton_Checked_NormalUri);
        public static List<BitmapImage> CheckBoxIcons = Load(Resources.CheckBox_Unchecked_NormalUri, Resources.CheckBox_Checked_NormalUri, Resources.CheckBox_Partially_NormalUri);

        public object Convert(object[] values, Type type, object parameter, CultureInfo culture)
        {
            // Both casts throw InvalidCastException if the binding supplies anything else, so
            // values must hold a FormKind and then an ItemStatus.
            var formKind = (Item.FormKind)values[0];
            var itemStatus = (ItemStatus)values[1];

            // Any form kind other than RadioButton gets check-box icons; for example, CheckBox
            // with PartiallyChecked gives index 2, the partially image.
            return (formKind == Item.FormKind.RadioButton ? RadioButtonIcons : CheckBoxIcons)[IndexOf(itemStatus)];
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture) => throw new NotSupportedException();

        private int IndexOf(ItemStatus status)
        {
            switch (status)
            {
                case ItemStatus.Checked:
                    return (int)Index.Checked;

                case ItemStatus.PartiallyChecked:
                    return (int)Index.Partially;

                // Any other status falls back to the unchecked image.
                default:
                    return (int)Index.Unchecked;
            }
        }

        public enum Index
        {
            Unchecked = 0,
            Checked,
            Partially,
        }
    }
}

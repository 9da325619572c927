/*
 * Describes a menu item whose Name also serves as its key. IsActiveChanged is raised only when
 * IsActive actually changes.
 */
using System;

namespace SelreVik.ModStation.DarkFlat.Menu.Item
{
    public class Model : Dravaza.Control.Model.IImageItem
    {
        public string Name;

        /// <summary>
        /// Key reads Name each time, so changing Name changes the key.
        /// </summary>
        public string Key => Name;

        private bool isActive;

        public event EventHandler<bool> IsActiveChanged;

        public bool IsActive
        {
            get
            {
                return isActive;
            }
            set
            {
                if (isActive != value)
                {
                    isActive = value;
                    IsActiveChanged?.Invoke(this, value);
                }
            }
        }
    }
}

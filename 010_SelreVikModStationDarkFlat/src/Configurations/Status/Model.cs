/*
 * Extends the background configuration model with a first-start flag. IsFirstStartChanged is
 * raised with the new value only when the value actually differs.
 */
using System;

namespace SelreVik.ModStation.DarkFlat.Configurations.Status
{
    public class Model : Background.Configurations.Model
    {
        private bool isFirstStart;

        public event EventHandler<bool> IsFirstStartChanged;

        public bool IsFirstStart
        {
            get
            {
                return isFirstStart;
            }
            set
            {
                if (isFirstStart != value)
                {
                    isFirstStart = value;
                    IsFirstStartChanged?.Invoke(this, value);
                }
            }
        }
    }
}

namespace SelreVik.ModStation.Modification.Install
{
    public class Model
    {
        /// <summary>
        /// Unknown is the zero value, meaning nothing to do or not enough data; the UI names it
        /// Actual and UpToDate.
        /// </summary>
        public enum States
        {
            Unknown = default(int),
            Install,
            Update,
            Remove,

            Actual = Unknown,
            UpToDate = Unknown,
        }

        public States State { get; set; } = States.Unknown;

        public long Add = 0;
        public long Remove = 0;
        public long Restore = 0;
        public long Update = 0;
        public long Disable = 0;
        public long Enable = 0;
    }
}

namespace SelreVik.ModStation.DarkFlat.Client.Play
{
    /// <summary>
    /// The active client and whether it can be played with the loaded configuration.
    /// </summary>
    public class ViewModel
    {
        public Engine.Model.Client Model { get; set; }

        public Statuses Status { get; set; }

        public enum Statuses
        {
            Unknown,
            Play,
            Obsolete,
            NoSuitable
        }
    }
}

namespace SelreVik.ModStation.DarkFlat.Configurations.Status
{
    /// <summary>
    /// The configurations status as bound by the status view: the state and the download progress.
    /// </summary>
    public class ViewModel : Background.Configurations.ViewModel
    {
        public ViewModel(Model model, Background.Model downloadProgress)
            : base(model, downloadProgress)
        {
        }
    }
}

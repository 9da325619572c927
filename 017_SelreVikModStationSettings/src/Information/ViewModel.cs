using Current = Dravaza.Application.Current;

namespace SelreVik.ModStation.Settings.Information
{
    /// <summary>
    /// The facts a user reports a problem with: the program, its version and id, and the clients.
    /// </summary>
    public class ViewModel
    {
        public Engine.Model.Clients Clients { get; set; }

        public string Product => Current.AssemblyInfo?.Product;

        public string Version => Current.AssemblyInfo?.Version;

        public string Id => Current.Id.ToString().ToUpper();
    }
}

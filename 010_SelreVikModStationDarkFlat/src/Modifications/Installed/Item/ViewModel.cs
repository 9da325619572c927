/*
 * Tree node over one configuration item, keeping its indent and exposing its name, enabled flag
 * and localized title, with child nodes held in the collection itself.
 */
using System.Collections.ObjectModel;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.Item
{
    using Model = SelreVik.ModStation.Configuration.Model.Item;

    public class ViewModel : ObservableCollection<ViewModel>
    {
        public ViewModel(Model model, long indent)
        {
            Model = model;
            Indent = indent;
        }
        
        public Model Model { get; protected set; }

        public string Name => Model.Name;

        /// <summary>
        /// Leaves show the localized name as is; group and branch titles get a trailing colon.
        /// </summary>
        public string Title => IsModification ? Model.LocalizedName : Model.LocalizedName + ":";

        public bool Enabled => Model.Enabled;

        public bool IsModification => Model.IsLeaf;

        public long Indent { get; protected set; }
    }
}

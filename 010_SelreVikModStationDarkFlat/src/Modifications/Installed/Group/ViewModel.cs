/*
 * Top-level group row: an item at indent 0 that also stores how many matching modifications lie
 * beneath it, filled in by Factory.Build.
 */
using SelreVik.ModStation.Configuration.Model;
using SelreVik.ModStation.DarkFlat.Modifications.Installed.Item;

namespace SelreVik.ModStation.DarkFlat.Modifications.Installed.Group
{
    public class ViewModel : Item.ViewModel
    {
        public ViewModel(Configuration.Model.Item item) : base(item, 0)
        {
        }

        public long TotalCount { get; set; }

        public bool IsActive => true;
    }
}

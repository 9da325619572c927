/*
 * Group list view model that adds an IsEnabled flag with change notification and creates each
 * item's view model through the group factory.
 */
using Dravaza.Control.ViewModel;

namespace SelreVik.ModStation.DarkFlat.Groups
{
   public class ViewModel : ImageItems<SelreVik.ModStation.Modification.Model.Group>
   {
      public bool IsEnabled
      {
         get { return this.isEnabled; }
        
         set
         {
            // PropertyChanged is raised only when the value actually changes.
            if (this.isEnabled != value)
            {
               this.isEnabled = value;

               this.OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(this.IsEnabled)));
            }
         }
      }

      protected override IImageItem<SelreVik.ModStation.Modification.Model.Group> Generate(SelreVik.ModStation.Modification.Model.Group item)
      {
         // This overrides the per-item generation of ImageItems.
         return SelreVik.ModStation.DarkFlat.Group.Factory.ViewModel(item);
      }

      private bool isEnabled;
   }
}

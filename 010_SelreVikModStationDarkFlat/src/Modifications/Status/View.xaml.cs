/*
 * Binds the modifications status page. Setting Model wraps it, together with this view's download
 * progress, in a new view model used as the DataContext. IsProlonged and its change event forward
 * to that progress object, which lives as long as the view.
 */
using System;
using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Modifications.Status
{
   /// <summary>
   /// The modifications status: state, metrics, progress, the page's commands and Play.
   /// </summary>
   public partial class View : UserControl
   {
      public View()
      {
         this.InitializeComponent();
      }

      public Model Model
      {
         get { return this.model; }

         // Builds a new view model on every set, even for the same model. The getter returns the
         // model itself.
         set { this.DataContext = Factory.ViewModel(this.model = value, this.DownloadProgress); }
      }

      public Background.Model DownloadProgress { get; } = new Background.Model();

      public bool IsProlonged
      {
         get { return this.DownloadProgress.IsProlonged; }

         set { this.DownloadProgress.IsProlonged = value; }
      }

      public event EventHandler<bool> IsProlongedChanged
      {
         add { this.DownloadProgress.IsProlongedChanged += value; }

         remove { this.DownloadProgress.IsProlongedChanged -= value; }
      }

      private Model model;
   }
}

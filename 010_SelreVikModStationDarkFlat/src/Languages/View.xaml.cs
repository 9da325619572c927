/*
 * Code-behind for a language picker. Setting Model builds a view model through the factory and
 * binds it as DataContext. A button toggles a popup, and the popup's open state is copied into
 * ViewModel.IsExpanded. While the control is loaded, it listens to a static display-name event;
 * when that fires, it closes the popup, notifies the view model and rebuilds DataContext from the
 * same view model.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace SelreVik.ModStation.DarkFlat.Languages {

  public partial class View {

    public View() {
      InitializeComponent();
    }

    #region Model

    IEnumerable<Dravaza.Application.Model.Language> model;

    public IEnumerable<Dravaza.Application.Model.Language> Model {
      get { return this.model; }
      set {
        // Assigning the same collection instance again is ignored, so the view model is not
        // regenerated.
        if (!ReferenceEquals(this.model, value)) {
          this.model = value;
          ViewModel = Dravaza.Application.Factory.ViewModel.Languages.Generate(value);
        }
      }
    }

    #endregion

    #region ViewModel

    Dravaza.Application.ViewModel.Languages viewModel;

    public Dravaza.Application.ViewModel.Languages ViewModel {
      get { return this.viewModel; }
      protected set {
        this.viewModel = value;
        this.DataContext = Dravaza.Application.Factory.ViewModel.Languages.Build(value);
      }
    }

    #endregion

    private void UserControl_Loaded(object sender, RoutedEventArgs e) {
      // Subscribing on Loaded and unsubscribing on Unloaded stops the static event from keeping
      // this control referenced after unload.
      Dravaza.Application.Language.DisplayNameChanged += OnLanguageDisplayNameChanged;
    }

    private void UserControl_Unloaded(object sender, RoutedEventArgs e) {
      Dravaza.Application.Language.DisplayNameChanged -= OnLanguageDisplayNameChanged;
    }

    private void OnLanguageDisplayNameChanged(object sender, string e) {
      ItemsPopup.IsOpen = false;
      ViewModel?.OnSelectedChanged();
      this.DataContext = Dravaza.Application.Factory.ViewModel.Languages.Build(viewModel);
    }

    private void CheckExpanded() {
      // The popup toggles only when the flag and the popup agree, for example both false opens it;
      // if they differ, the flag is just synced.
      if (ViewModel.IsExpanded == ItemsPopup.IsOpen)
        ItemsPopup.IsOpen = !ItemsPopup.IsOpen;

      ViewModel.IsExpanded = ItemsPopup.IsOpen;
    }

    private void Button_Click(object sender, RoutedEventArgs e) {
      CheckExpanded();
    }

    private void ItemsPopup_Closed(object sender, EventArgs e) {
      ViewModel.IsExpanded = false;
    }

  }

}

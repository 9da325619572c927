/*
 * Code-behind for the main window. Setting Model generates and builds a window view model that
 * becomes DataContext, and Context swaps the single child shown in ViewHolder. When the window
 * closes after loading, its restore bounds are copied back into Model before the Close command
 * runs.
 */
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;

namespace SelreVik.ModStation.DarkFlat.MainWindow {
  public partial class View {

    public View() {
      InitializeComponent();
    }

    #region Model

    Dravaza.Application.Model.Window model;

    public Dravaza.Application.Model.Window Model {
      get { return this.model;  }
      set {
        if (!ReferenceEquals(this.model, value)) {
          this.model = value;
          ViewModel = Dravaza.Application.Factory.ViewModel.Window.Generate(value);
        }; 
      }
    }

    #endregion

    #region ViewModel

    Dravaza.Application.ViewModel.Window viewModel;

    public Dravaza.Application.ViewModel.Window ViewModel {
      get { return this.viewModel; }
      protected set {
        this.DataContext = this.viewModel = Dravaza.Application.Factory.ViewModel.Window.Build(value);
      }
    }

    #endregion

    #region Context

    public UIElement Context {
      // Returns the first child, or null when ViewHolder is empty; the setter keeps at most one
      // child.
      get { return this.ViewHolder.Children.Count > 0 ? ViewHolder.Children[0] : null; }
      set {
        this.ViewHolder.Children.Clear();
        if (null != value) this.ViewHolder.Children.Add(value);
        // Forces CanExecute to be re-evaluated after the content changes.
        CommandManager.InvalidateRequerySuggested();
      }
    }

    #endregion

    private void OnLoaded(object sender, RoutedEventArgs e) {
      CommandManager.InvalidateRequerySuggested();
    }

    private void OnClosing(object sender, CancelEventArgs e) {
      if (IsLoaded) {

        // Model must be set by this point, or closing throws.
        Model.RestoreBounds = RestoreBounds;

        ApplicationCommands.Close.Execute(null, this);
      };
    }

  }

}

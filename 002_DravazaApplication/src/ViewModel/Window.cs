/*
 * Exposes the window model's placement, minimum size and state as bindable properties. Setters
 * write straight through to the model. The model's change events become PropertyChanged, so a
 * change from either the view or the model reaches the other side. Title comes from the assembly
 * info and is null when there is none.
 */
using System.ComponentModel;
using System.Windows;

namespace Dravaza.Application.ViewModel
{
    /// <summary>
    /// The main window's bindable placement and title; changes go both ways to the model.
    /// </summary>
    public class Window : INotifyPropertyChanged
    {
        public Window(Model.Window model, Model.AssemblyInfo assemblyInfo)
        {
            Model = model;
            AssemblyInfo = assemblyInfo;
            // Only these five properties have model events. MinWidth, MinHeight and Title never
            // raise PropertyChanged.
            model.LeftChanged += (sender, e) => OnPropertyChanged(nameof(Left));
            model.TopChanged += (sender, e) => OnPropertyChanged(nameof(Top));
            model.WidthChanged += (sender, e) => OnPropertyChanged(nameof(Width));
            model.HeightChanged += (sender, e) => OnPropertyChanged(nameof(Height));
            model.WindowStateChanged += (sender, e) => OnPropertyChanged(nameof(WindowState));
        }

        public Model.Window Model { get; }
        public Model.AssemblyInfo AssemblyInfo { get; }
        public string Title => AssemblyInfo?.Title;

        /// <summary>
        /// A set raises PropertyChanged only through the model's own change event, not directly
        /// here.
        /// </summary>
        public double Left { get => Model.Left; set => Model.Left = value; }
        public double Top { get => Model.Top; set => Model.Top = value; }
        public double Width { get => Model.Width; set => Model.Width = value; }
        public double Height { get => Model.Height; set => Model.Height = value; }
        public double MinWidth => Model.MinWidth;
        public double MinHeight => Model.MinHeight;
        public WindowState WindowState { get => Model.WindowState; set => Model.WindowState = value; }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnPropertyChanged(string name) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
    }
}

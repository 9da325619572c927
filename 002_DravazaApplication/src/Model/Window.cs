/*
 * Holds a window's position, size, minimum size and state, with each of Left, Top, Width, Height
 * and WindowState serialized as an XML attribute. Each of these setters raises its own event only
 * when the value changes. MinWidth, MinHeight and RestoreBounds are skipped by the serializer. One
 * constructor centers the window on the primary screen at a fraction of its size; the other takes
 * saved bounds and a state.
 */
namespace Dravaza.Application.Model
{
    using System;
    using System.Windows;
    using System.Xml.Serialization;

    public class Window
    {
        /// <summary>
        /// A window opens at 0.75 of the primary screen's width and height.
        /// </summary>
        public const double DefaultSizeFactor = 0.75;
        public const double DefaultMinWidth = 762;
        public const double DefaultMinHeight = 450;

        #region Left
        private double left;
        [XmlAttribute]
        public double Left
        {
            get { return left; }
            set
            {
                // Setting the current value again raises no event.
                if (Left != value)
                {
                    left = value;
                    LeftChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<double> LeftChanged;
        #endregion

        #region Top
        private double top;
        [XmlAttribute]
        public double Top
        {
            get { return top; }
            set
            {
                if (Top != value)
                {
                    top = value;
                    TopChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<double> TopChanged;
        #endregion

        #region Width
        private double width;
        [XmlAttribute]
        public double Width
        {
            get { return width; }
            set
            {
                if (Width != value)
                {
                    width = value;
                    WidthChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<double> WidthChanged;

        /// <summary>
        /// Always set to DefaultMinWidth by both constructors and never saved.
        /// </summary>
        [XmlIgnore]
        public double MinWidth { get; set; }
        #endregion

        #region Height
        private double height;
        [XmlAttribute]
        public double Height
        {
            get { return height; }
            set
            {
                if (Height != value)
                {
                    height = value;
                    HeightChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<double> HeightChanged;

        [XmlIgnore]
        public double MinHeight { get; set; }
        #endregion

        #region WindowState
        private WindowState windowState;
        [XmlAttribute]
        public WindowState WindowState
        {
            get { return windowState; }
            set
            {
                if (windowState != value)
                {
                    windowState = value;
                    WindowStateChanged?.Invoke(this, value);
                }
            }
        }
        public event EventHandler<WindowState> WindowStateChanged;
        #endregion

        /// <summary>
        /// Write-only; it copies bounds only while the state is not Normal. Left and Top go
        /// straight to their fields and raise no event, while Width and Height go through their
        /// setters and can raise theirs.
        /// </summary>
        [XmlIgnore]
        public Rect RestoreBounds
        {
            set
            {
                if (WindowState != WindowState.Normal)
                {
                    left = value.Left;
                    top = value.Top;
                    Width = value.Width;
                    Height = value.Height;
                }
            }
        }

        public Window() : this(DefaultSizeFactor) { }

        /// <summary>
        /// On a 1920 by 1080 screen with factor 0.75, the size is 1440 by 810 and left and top are
        /// 240 and 135, which centers it.
        /// </summary>
        public Window(double sizeFactor)
        {
            width = SystemParameters.PrimaryScreenWidth * sizeFactor;
            height = SystemParameters.PrimaryScreenHeight * sizeFactor;
            MinWidth = DefaultMinWidth;
            MinHeight = DefaultMinHeight;
            left = (SystemParameters.PrimaryScreenWidth - width) / 2;
            top = (SystemParameters.PrimaryScreenHeight - height) / 2;
            windowState = WindowState.Normal;
            // The state is Normal here, so this line changes nothing.
            RestoreBounds = Rect.Empty;
        }

        public Window(Rect bounds, WindowState windowState)
        {
            width = bounds.Width;
            height = bounds.Height;
            MinWidth = DefaultMinWidth;
            MinHeight = DefaultMinHeight;
            left = bounds.Left;
            top = bounds.Top;
            // Rect.Empty changes nothing while the state is still Normal, so it goes before the
            // state and the saved bounds stay.
            RestoreBounds = Rect.Empty;
            // This goes through the setter, but inside the constructor no handler can be
            // subscribed yet.
            WindowState = windowState;
        }
    }
}

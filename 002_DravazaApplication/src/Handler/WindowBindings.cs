/*
 * Keeps a list of command bindings mirrored in the CommandBindings of the main window that Current
 * currently exposes. Changing Window, through the WindowChanged event or directly, detaches the
 * list from the old window and attaches it to the new one. Add, Remove, Reset and the Bindings
 * setter update the list and the tracked window together. Dispose stops following and detaches
 * everything.
 */
namespace Dravaza.Application.Handler
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;

    public class WindowBindings : IDisposable
    {
        Window window;
        List<CommandBinding> bindings = new();

        public WindowBindings()
        {
            Current.MainWindow.WindowChanged += OnWindowChanged;
            // A subclass that sets Bindings in its own constructor runs after this line, so its
            // list is attached at once.
            Window = Current.MainWindow.Window;
        }

        public virtual void Dispose()
        {
            Current.MainWindow.WindowChanged -= OnWindowChanged;
            // Setting null detaches every binding from the window that was tracked.
            Window = null;
        }

        public void Add(CommandBinding binding)
        {
            bindings.Add(binding);
            window?.CommandBindings.Add(binding);
        }

        public void Remove(CommandBinding binding)
        {
            bindings.Remove(binding);
            window?.CommandBindings.Remove(binding);
        }

        public void Reset()
        {
            var actived = bindings;
            // The empty list is set before detaching, so later Add calls go to the new list.
            bindings = new();
            Detach(window, actived);
        }

        public Window Window
        {
            get { return window; }
            set
            {
                if (window != value)
                {
                    Unsubscribe(window);
                    window = value;
                    Subscribe(window);
                }
            }
        }

        private void Subscribe(Window window) => Attach(window, Bindings);

        private void Unsubscribe(Window window) => Detach(window, Bindings);

        public List<CommandBinding> Bindings
        {
            get { return bindings; }
            set
            {
                Detach(window, bindings);
                // Null becomes an empty list, so Bindings is never null after a set.
                bindings = value ?? new();
                Attach(window, bindings);
            }
        }

        void OnWindowChanged(object sender, Window e) => Window = e;

        void Attach(Window window, List<CommandBinding> bindings) => window?.CommandBindings.AddRange(bindings ?? new());

        void Detach(Window window, List<CommandBinding> bindings) => bindings?.ForEach(binding => window?.CommandBindings.Remove(binding));
    }
}

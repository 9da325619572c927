/*
 * Moves value changes onto the WPF dispatcher and applies them in arrival order. A Changed handler
 * that sets Value again only queues the new value and does not re-enter. Each applied value is
 * written to the console with the queue's name before Changed fires.
 */
using System;
using System.Collections.Generic;

namespace Dravaza.Application.Model
{
    public class ValueQueue<T>
    {
        private T value;
        public T Value
        {
            get { return value; }
            set
            {
                // When there is no current Application, the ?. skips the call and the assignment
                // is dropped.
                System.Windows.Application.Current?.Dispatcher.Invoke(() =>
                {
                    Push(value);
                });
            }
        }
        public event EventHandler<T> Changed;
        private string Name;
        private Queue<T> values = new Queue<T>();
        public ValueQueue(string name, T initialValue)
        {
            Name = name;
            value = initialValue;
        }
        private void Push(T value)
        {
            values.Enqueue(value);

            // Only the push that makes the queue non-empty starts the drain. Pushes made inside a
            // Changed handler only enqueue, and the running loop picks them up.
            if (values.Count == 1)
            {
                ProcessQueue();
            }
        }
        private void ProcessQueue()
        {
            while (values.Count > 0)
            {
                try
                {
                    // Peek rather than Dequeue keeps Count above zero while handlers run, so
                    // nested pushes cannot start a second drain. An exception is logged and the
                    // item is still removed.
                    T value = values.Peek();

                    if (!value.Equals(this.value))
                    {
                        Console.WriteLine($"[{Name}] {value}");

                        this.value = value;

                        Changed?.Invoke(this, this.value);
                    }
                }
                catch (System.Exception exception)
                {
                    Logger.Log(GetType().ToString(), exception);
                }
                values.Dequeue();
            }
        }
    }

}

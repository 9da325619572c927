/*
 * Base event that carries a name, an action, a creation time as Unix-date text and a settable
 * hash.
 */
using System;

using Dravaza.Factory;

namespace Dravaza.CAT.Model
{
    public class Event
    {
        public string Name { get; private set; }
        public string Action { get; private set; }
        public string Time { get; private set; }
        public int HashCode { get; set; }

        public Event(string name, string action)
        {
            Name = name;
            Action = action;
            // The time is taken in UTC when the event is constructed and kept as text.
            Time = UnixDate.Generate(DateTime.UtcNow).ToString();
        }
    }
}

/*
 * Log event; its name "Log" becomes the registration's event_type.
 */
namespace Dravaza.CAT.Model
{
    public class Log : Event
    {
        public const string EventName = "Log";        
        public Log(string action) : base("Log", action) { }      
    }
}

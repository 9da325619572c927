/*
 * Error event; its name "Error" becomes the registration's event_type.
 */
namespace Dravaza.CAT.Model
{
    public class Error : Event
    {
        public const string EventName = "Error";
        public Error(string action) : base("Error", action) { }    
    }
}

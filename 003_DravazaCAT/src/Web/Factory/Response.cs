/*
 * Parses a raw response string into an XDocument using the default encoding selection.
 */
using System.Xml.Linq;

namespace Dravaza.CAT.Web.Factory
{
    public static class Response
    {
        public static System.Xml.Linq.XDocument Generate(string response)
        {
            return Dravaza.CAT.Factory.XDocument.Generate(response, null);
        }
    }
}

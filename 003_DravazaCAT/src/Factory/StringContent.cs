using System;
using System.Linq;
using System.Net.Http;
using System.Text;

using Dravaza.CAT.Model;

namespace Dravaza.CAT.Factory
{
    public static class StringContent
    {
        /// <summary>
        /// Wraps the Registration JSON in HTTP content, with the encoding chosen by Encoder.Select
        /// and the JSON media type.
        /// </summary>
        public static System.Net.Http.StringContent Generate(Dravaza.CAT.Model.Registration model, Encoding encoding = null)
        {
            var str = String.Generate(model, encoding);
            return new System.Net.Http.StringContent(str, Encoder.Select(encoding), Json.ContentType);
        }
    }
}

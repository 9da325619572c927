/*
 * Maps each probed URL to its response headers and renders those headers as "Key: value" lines for
 * the logger.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

using Dravaza;
 
using web_files = SelreVik.ModStation.Web.Model.Files;

namespace SelreVik.ModStation.Web.Model
{
    public class Files : Dictionary<string, NameValueCollection>
    {
        /// <summary>
        /// An unknown name gives an empty array. A header with several values joins them with
        /// commas, for example "Cache-Control: no-cache, private", and a header with none ends
        /// after the colon.
        /// </summary>
        public string[] ToStrings(string fileName)
        {
            var result = new List<string>();
            NameValueCollection collection;
            if (TryGetValue(fileName, out collection))
            {
                for (var index = 0; index < collection.Count; index++)
                {
                    var values = collection.GetValues(index);
                    var value = ((values == null) || (values.Length == 0)) ? null : string.Join(", ", values.Select(v => v));
                    var key = collection.GetKey(index);

                    result.Add(key + ": " + value);
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Writes each URL followed by its header lines.
        /// </summary>
        public void Log()
        {
            foreach (var pair in this)
            {
                // Log
                {
                    var key = pair.Key;
                    Logger.Log(key);
                    Logger.Log(ToStrings(key));
                }
            }
        }
    }
}

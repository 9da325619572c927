/*
 * Data contract for the modstation section, with its nested data object holding an id and a path.
 */
using System.Runtime.Serialization;

namespace Dravaza.CAT.Model
{
    [DataContract]
    public class ModStation
    {
        /// <summary>
        /// All members are required, so null values are written as JSON nulls and not dropped.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string version;

        [DataMember(IsRequired = true)]
        public string path;

        [DataMember(IsRequired = true)]
        public Data data;

        [DataContract]
        public class Data
        {
            [DataMember(IsRequired = true)]
            public string id;

            [DataMember(IsRequired = true)]
            public string path;
        }        
    }
}

/*
 * Data contract for one game client entry in meta.clients.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Dravaza.CAT.Model
{
    [DataContract]
    public class Client
    {
        // attributes
        [DataMember(IsRequired = true)]
        public string type;

        [DataMember(IsRequired = true)]
        public string platform;

        [DataMember(IsRequired = true)]
        public string realm;

        [DataMember(IsRequired = true)]
        public string version;

        [DataMember(IsRequired = true)]
        public string path;

        [DataMember(IsRequired = true)]
        public string res_mods;

        [DataMember(IsRequired = false, EmitDefaultValue = false)]
        public string active;
    }
}

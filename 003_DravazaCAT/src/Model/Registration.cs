/*
 * Top-level JSON body posted to the register endpoint. Required members are always written, even
 * when null; event_subtype and meta are dropped when null.
 */
using System.Runtime.Serialization;

namespace Dravaza.CAT.Model
{
    [DataContract]
    public class Registration
    {
        [DataMember(IsRequired = true)]
        public string app_id;

        [DataMember(IsRequired = true)]
        public string app_version;

        [DataMember(IsRequired = true)]
        public string hw_id;

        [DataMember(IsRequired = true)]
        public string instance_id;

        [DataMember(IsRequired = true)]
        public string event_type;

        [DataMember(EmitDefaultValue = false)]
        public string event_subtype;

        /// <summary>
        /// Set from the event's hash and later overwritten by Sender.Pack before the body is
        /// serialized.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string event_hash;

        [DataMember(IsRequired = true)]
        public string event_time;

        [DataMember(EmitDefaultValue = false)]
        public Meta meta = null;
    }   
}

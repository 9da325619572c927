/*
 * Data contract for the meta object inside a registration. Almost every member has
 * EmitDefaultValue false, so it appears in the JSON only when it is non-null. user_id and
 * executable are the exceptions: they are required and written even as null. Factory.Meta.Generate
 * sets platform, os, executable, command_line, cause and the optional sections; every other member
 * stays null and is left out. The nested wgc, clients and modstation members serialize through
 * their own contracts.
 */
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace Dravaza.CAT.Model
{
    [DataContract]
    public class Meta
    {
        /// <summary>
        /// Factory.Meta.Generate does not set this member or the others like it; while they are
        /// null they are dropped from the JSON.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public string system_uptime;

        [DataMember(EmitDefaultValue = false)]
        public string network;

        [DataMember(EmitDefaultValue = false)]
        public string computer_id;

        [DataMember(EmitDefaultValue = false)]
        public string os;

        [DataMember(EmitDefaultValue = false)]
        public string platform;

        /// <summary>
        /// Required, so Factory.Meta.Generate's null is written as a JSON null and is not omitted.
        /// </summary>
        [DataMember(IsRequired = true)]
        public string user_id;

        [DataMember(IsRequired = true)]
        public string executable;

        [DataMember(EmitDefaultValue = false)]        
        public string command_line;

        [DataMember(EmitDefaultValue = false)]
        public string long_descr;

        [DataMember(EmitDefaultValue = false)]
        public string monitor_version;

        [DataMember(EmitDefaultValue = false)]
        public string user_agent;

        [DataMember(EmitDefaultValue = false)]
        public string cause;

        [DataMember(EmitDefaultValue = false)]
        public string assert_expression;

        [DataMember(EmitDefaultValue = false)]
        public string assert_message;

        [DataMember(EmitDefaultValue = false)]
        public string user_coments;

        [DataMember(EmitDefaultValue = false)]
        public string proces_duration;
        
        [DataMember(EmitDefaultValue = false)]
        public string instruction_point;

        [DataMember(EmitDefaultValue = false)]
        public string product_franchise;

        [DataMember(EmitDefaultValue = false)]
        public string other_property;

        [DataMember(EmitDefaultValue = false)]
        public string tags;

        [DataMember(EmitDefaultValue = false)]
        public GameCenter wgc = null;

        /// <summary>
        /// Declared as an interface sequence; the serializer writes it as a JSON array by
        /// enumerating it, which also runs the lazy client mapping.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<Client> clients = null;

        [DataMember(EmitDefaultValue = false)]
        public ModStation modstation;

        /// <summary>
        /// Filled only on the error path, from the four-item tuple parameter.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public IEnumerable<string> mods = null;

        [DataMember(EmitDefaultValue = false)]
        public string corrupted = null;
    }
}

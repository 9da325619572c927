/*
 * Data contract for the wgc section of the meta.
 */
using System.Runtime.Serialization;

namespace Dravaza.CAT.Model
{
    [DataContract]
    public class GameCenter
    {
        [DataMember(IsRequired = true)]
        public string installation_id;
    }
}

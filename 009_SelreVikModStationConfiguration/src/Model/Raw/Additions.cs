using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Additions: List<Addition>, System.ICloneable
    {
        /// <summary>
        /// Version is left out of the XML while it is null.
        /// </summary>
        [XmlAttribute]
        [DefaultValue(null)]
        public string Version { get; set; }

        public object Clone()
        {
            var result = new Additions()
            {
                Version = Version
            };

            foreach(var entity in this)
            {
                result.Add((Addition) entity.Clone());
            }

            return result;
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            var o = obj as Additions;
            if(o == null)
            {
                return false;
            }

            if(o.Version != Version)
            {
                return false;
            }

            if(o.Count != Count)
            {
                return false;
            }

            for(int i = 0; i < Count; i++)
            {
                if(!this[i].Equals(o[i]))
                {
                    return false;
                }
            }

            return true;
        }

        public override int GetHashCode()
        {
            // Starts from Version's hash, or int.MaxValue when null, then XORs in each entry. The
            // hash therefore ignores order, while Equals does not, and equal lists still hash
            // alike.
            int result = Version?.GetHashCode() ?? int.MaxValue;
            foreach(var item in this)
            {
                result ^= item.GetHashCode();
            }

            return result;
        }
    }
}

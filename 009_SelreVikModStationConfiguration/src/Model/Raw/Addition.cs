/*
 * Serialized form of one addition: three strings read and written as XML attributes, with value
 * equality over all three.
 */
using System;

using System.Xml.Serialization;

namespace SelreVik.ModStation.Configuration.Model.Raw
{
    public class Addition: ICloneable
    {
        [XmlAttribute]
        public string Modifications { get; set; }

        [XmlAttribute]
        public string From { get; set; }

        [XmlAttribute]
        public string To { get; set; }

        public virtual object Clone()
        {
            return new Addition()
            {
                Modifications = Modifications,
                From = From,
                To = To
            };
        }

        public override bool Equals(object obj)
        {
            if(obj == null)
            {
                return false;
            }

            var o = obj as Addition;
            if(o == null)
            {
                return false;
            }

            return o.Modifications == Modifications && o.From == From && o.To == To;
        }

        public override int GetHashCode()
        {
            // Null fields hash as int.MaxValue. The XOR ignores which field holds which value:
            // From "a" with To "b" hashes like From "b" with To "a", though Equals tells them
            // apart.
            return (Modifications?.GetHashCode() ?? int.MaxValue) ^ (From?.GetHashCode() ?? int.MaxValue) ^ (To?.GetHashCode() ?? int.MaxValue);
        }
    }
}

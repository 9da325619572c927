/*
 * Base transaction record with a timestamp, id, size and path text. It is cloned shallowly and
 * compared by timestamp and path only, so Id and Size affect neither equality nor the hash.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw.Transaction
{
    using System;
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Transaction : ICloneable
    {
        /// <summary>
        /// Without a DefaultValue, Timestamp is always written.
        /// </summary>
        [XmlAttribute]
        public DateTime Timestamp { get; set; }

        [XmlAttribute]
        [DefaultValue(null)]
        public string Id { get; set; }

        [XmlText]
        public string Path { get; set; }

        [XmlAttribute]
        [DefaultValue(0L)]
        public Int64 Size { get; set; }

        public object Clone()
        {
            return this.MemberwiseClone();
        }

        public override bool Equals(object obj)
        {
            // The type pattern accepts any subtype, so a Copy and a Remove with the same timestamp
            // and path compare equal.
            if (!(obj is Transaction transaction))
            {
                return false;
            }

            return transaction.Timestamp == this.Timestamp
                && transaction.Path == this.Path
                ;
        }

        public override int GetHashCode()
        {
            return this.Timestamp.GetHashCode()
                ^ (this.Path?.GetHashCode() ?? int.MaxValue)
                ;
        }
    }
}

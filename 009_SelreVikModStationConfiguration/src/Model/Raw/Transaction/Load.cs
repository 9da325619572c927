/*
 * Load transaction kind, adding IsRequired and IsProtected flags that the serializer omits while
 * false, as set by their DefaultValue.
 */
namespace SelreVik.ModStation.Configuration.Model.Raw.Transaction
{
    using System.ComponentModel;
    using System.Xml.Serialization;

    public class Load : Transaction
    {
        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsRequired { get; set; }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool IsProtected { get; set; }
    }
}

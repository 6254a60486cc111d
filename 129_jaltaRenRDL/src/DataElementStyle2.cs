using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DataElementStyle2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AttributeNormal")]
        AttributeNormal,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ElementNormal")]
        ElementNormal,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DataElementStyle
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AttributeNormal")]
        AttributeNormal,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ElementNormal")]
        ElementNormal,
    }
}

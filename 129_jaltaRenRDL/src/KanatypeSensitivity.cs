using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum KanatypeSensitivity
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("True")]
        True,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("False")]
        False,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Type
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Square")]
        Square,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Circle")]
        Circle,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Diamond")]
        Diamond,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Triangle")]
        Triangle,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Cross")]
        Cross,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }
}

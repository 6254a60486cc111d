using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DataType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Boolean")]
        Boolean,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DateTime")]
        DateTime,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Integer")]
        Integer,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Float")]
        Float,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("String")]
        String,
    }
}

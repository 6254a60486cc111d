using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Source2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("External")]
        External,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Embedded")]
        Embedded,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Database")]
        Database,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Position
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Before")]
        Before,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("After")]
        After,
    }
}

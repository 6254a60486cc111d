using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Position234
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Center")]
        Center,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Near")]
        Near,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Far")]
        Far,
    }
}

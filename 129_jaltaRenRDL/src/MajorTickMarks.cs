using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum MajorTickMarks
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Inside")]
        Inside,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Outside")]
        Outside,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Cross")]
        Cross,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DrawingStyle
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Cube")]
        Cube,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Cylinder")]
        Cylinder,
    }
}

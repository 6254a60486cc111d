using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum ProjectionMode
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Perspective")]
        Perspective,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Orthographic")]
        Orthographic,
    }
}

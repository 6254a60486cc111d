using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Shading
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("None")]
        None,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Simple")]
        Simple,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Real")]
        Real,
    }
}

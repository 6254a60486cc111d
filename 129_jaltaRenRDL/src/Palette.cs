using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Palette
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Default")]
        Default,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("EarthTones")]
        EarthTones,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Excel")]
        Excel,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GrayScale")]
        GrayScale,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Light")]
        Light,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pastel")]
        Pastel,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SemiTransparent")]
        SemiTransparent,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Position23
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopLeft")]
        TopLeft,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopCenter")]
        TopCenter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopRight")]
        TopRight,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LeftTop")]
        LeftTop,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LeftCenter")]
        LeftCenter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LeftBottom")]
        LeftBottom,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RightTop")]
        RightTop,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RightCenter")]
        RightCenter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RightBottom")]
        RightBottom,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomLeft")]
        BottomLeft,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomCenter")]
        BottomCenter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomRight")]
        BottomRight,
    }
}

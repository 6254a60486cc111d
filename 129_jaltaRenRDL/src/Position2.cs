using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Position2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Top")]
        Top,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopLeft")]
        TopLeft,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopRight")]
        TopRight,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Left")]
        Left,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Center")]
        Center,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Right")]
        Right,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomLeft")]
        BottomLeft,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Bottom")]
        Bottom,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomRight")]
        BottomRight,
    }
}

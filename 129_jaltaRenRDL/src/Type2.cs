using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Type2
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Column")]
        Column,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Bar")]
        Bar,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Line")]
        Line,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Pie")]
        Pie,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Scatter")]
        Scatter,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Bubble")]
        Bubble,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Area")]
        Area,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Doughnut")]
        Doughnut,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Stock")]
        Stock,
    }
}

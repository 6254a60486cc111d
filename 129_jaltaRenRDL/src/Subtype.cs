using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Subtype
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Stacked")]
        Stacked,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("PercentStacked")]
        PercentStacked,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Plain")]
        Plain,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Smooth")]
        Smooth,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Exploded")]
        Exploded,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Line")]
        Line,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("SmoothLine")]
        SmoothLine,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("HighLowClose")]
        HighLowClose,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("OpenHighLowClose")]
        OpenHighLowClose,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Candlestick")]
        Candlestick,
    }
}

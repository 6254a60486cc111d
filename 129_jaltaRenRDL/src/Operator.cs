/*
 * Comparison operators that XmlSerializer reads and writes as text. The XmlEnum attributes on
 * Equal through Between set that text equal to each member's name. Those members keep implicit
 * numbers 0 to 12 in declaration order.
 */
using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Operator
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Equal")]
        Equal,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Like")]
        Like,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NotEqual")]
        NotEqual,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GreaterThan")]
        GreaterThan,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("GreaterThanOrEqual")]
        GreaterThanOrEqual,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LessThan")]
        LessThan,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LessThanOrEqual")]
        LessThanOrEqual,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopN")]
        TopN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomN")]
        BottomN,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("TopPercent")]
        TopPercent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("BottomPercent")]
        BottomPercent,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("In")]
        In,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Between")]
        Between,
        /// <summary>
        /// Set to 13, the next number after Between (12). A member inserted before Between would
        /// push Between to 13 and clash with this one. With no XmlEnum attribute, XmlSerializer
        /// uses the name IS_IN as its text.
        /// </summary>
        IS_IN = 13,
    }
}

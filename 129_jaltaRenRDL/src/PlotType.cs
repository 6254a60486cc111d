using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum PlotType
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Line")]
        Line,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum LayoutDirection
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("LTR")]
        LTR,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("RTL")]
        RTL,
    }
}

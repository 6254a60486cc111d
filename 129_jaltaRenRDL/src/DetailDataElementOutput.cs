using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DetailDataElementOutput
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("ContentsOnly")]
        ContentsOnly,
    }
}

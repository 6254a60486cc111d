using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DataElementOutput2345678910111213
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

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Auto")]
        Auto,
    }
}

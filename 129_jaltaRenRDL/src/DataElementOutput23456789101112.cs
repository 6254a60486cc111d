using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum DataElementOutput23456789101112
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Output")]
        Output,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("NoOutput")]
        NoOutput,
    }
}

using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Sizing
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("AutoSize")]
        AutoSize,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Fit")]
        Fit,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("FitProportional")]
        FitProportional,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Clip")]
        Clip,
    }
}

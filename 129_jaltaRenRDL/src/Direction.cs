using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Direction
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Ascending")]
        Ascending,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Descending")]
        Descending,
    }
}

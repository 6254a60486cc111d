using System.Xml.Serialization;
namespace jaltaRen.RDL
{
    /// <remarks/>
    [System.Serializable()]
    public enum Layout
    {
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Column")]
        Column,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Row")]
        Row,

        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("Table")]
        Table,
    }
}

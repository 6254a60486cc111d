/*
 * Holds the row-groupings element for XmlSerializer and has the same shape as the column-groupings
 * type: repeated DataGroupings children, unmapped attributes and an unmapped element. The property
 * hands out the list and builds it on demand. The property is XmlIgnore'd, so the serializer works
 * only with the underscore field.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="DataRowGroupingsType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataRowGroupingsType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// <summary>
        /// One DataGroupings element is emitted per item, each a direct child, in the order the
        /// items appear in the collection.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(DataGroupingsType), ElementName="DataGroupings", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataGroupingsTypeCollection __DataGroupingsCollection;
        
        /// <summary>
        /// Catches a child element that no declared member maps.
        /// </summary>
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        /// <summary>
        /// The getter never returns null: if the field is null, it stores a fresh empty collection
        /// first.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataGroupingsTypeCollection DataGroupingsCollection {
            get {
                if ((this.__DataGroupingsCollection == null)) {
                    this.__DataGroupingsCollection = new DataGroupingsTypeCollection();
                }
                return this.__DataGroupingsCollection;
            }
            set {
                this.__DataGroupingsCollection = value;
            }
        }
    }
}

/*
 * Maps one Field element of a report's dataset for XmlSerializer. It holds a Name attribute,
 * DataField and Value child elements kept as lists of strings, and attributes and an element that
 * no member maps. The Name property just wraps __Name. The two list properties create their
 * collections on first read, so callers can add to them without a null check, while the serializer
 * works on the underscore fields.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="FieldType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class FieldType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each string in this list is written as its own DataField element, directly inside the
        /// field and in list order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="DataField", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataFieldCollection __DataFieldCollection;
        
        /// <summary>
        /// Value strings are written the same way, one Value element per string, after the
        /// DataField elements because of member order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="Value", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Name is written as an XML attribute of type normalizedString rather than as a child
        /// element; when __Name is null, the attribute is left out.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="normalizedString")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        [System.Xml.Serialization.XmlIgnore()]
        public string Name {
            get {
                return this.__Name;
            }
            set {
                this.__Name = value;
            }
        }
        
        /// <summary>
        /// Creates the DataField list when first read, so a field deserialized without any
        /// DataField element still yields an empty list here.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public DataFieldCollection DataFieldCollection {
            get {
                if ((this.__DataFieldCollection == null)) {
                    this.__DataFieldCollection = new DataFieldCollection();
                }
                return this.__DataFieldCollection;
            }
            set {
                this.__DataFieldCollection = value;
            }
        }
        
        /// <summary>
        /// Same lazy pattern for the Value list: a null field is replaced by an empty collection on
        /// the first get.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public ValueCollection ValueCollection {
            get {
                if ((this.__ValueCollection == null)) {
                    this.__ValueCollection = new ValueCollection();
                }
                return this.__ValueCollection;
            }
            set {
                this.__ValueCollection = value;
            }
        }
    }
}

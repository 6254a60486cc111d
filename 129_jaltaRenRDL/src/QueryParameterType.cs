/*
 * Maps one query parameter for XmlSerializer: a Name attribute, Value child elements kept as a
 * list of strings, and unmapped attributes and an element. Name wraps __Name directly. The
 * ValueCollection property creates its list on first read, while the serializer uses the
 * underscore fields.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    [System.Serializable]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="QueryParameterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class QueryParameterType {
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Each string in the list is written as a separate Value element inside the parameter, in
        /// list order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute(typeof(string), ElementName="Value", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;

        /// <summary>
        /// Name is an attribute of type string here, not normalizedString as on FieldType, so its
        /// whitespace is not normalized by the schema type.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// <summary>
        /// Plain pass-through to __Name with no checks; null leaves the attribute out when
        /// serializing.
        /// </summary>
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
        /// Turns a null field into an empty Value list on first read, so callers can add values
        /// straight away.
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

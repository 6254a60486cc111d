/*
 * Maps a named parameter of a report definition for XmlSerializer. The Name attribute goes to
 * __Name, and Value and Omit child elements are gathered as strings into their own collections.
 * The Name property passes the field straight through, while the collection properties create an
 * empty collection when their field is null. AnyAttr and Any keep unmatched input.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;
    
    
    [System.SerializableAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Xml.Serialization.XmlTypeAttribute(TypeName="ParameterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition" +
        "")]
    public class ParameterType {
        /// <summary>
        /// Declared as xs:string, unlike the xs:normalizedString Name attribute of
        /// CustomReportItemType, and left out of the output when null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(AttributeName="Name", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;

        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;

        /// <summary>
        /// Value entries are kept as raw text, one per Value element, with no conversion to another
        /// type.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Value", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ValueCollection __ValueCollection;
        
        /// <summary>
        /// Omit is typed as string rather than bool, so its text is stored as written and nothing
        /// here checks it.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("Omit", typeof(string), Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition", IsNullable=false)]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public OmitCollection __OmitCollection;
        
        [System.Xml.Serialization.XmlAnyElementAttribute()]
        public System.Xml.XmlElement Any;
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public string Name {
            get {
                return this.__Name;
            }
            set {
                this.__Name = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ValueCollection ValueCollection {
            get {
                if ((null == this.__ValueCollection)) {
                    this.__ValueCollection = new ValueCollection();
                }
                return this.__ValueCollection;
            }
            set {
                this.__ValueCollection = value;
            }
        }
        
        /// <summary>
        /// Returns the stored OmitCollection or creates an empty one on first read, the same rule
        /// that ValueCollection follows.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public OmitCollection OmitCollection {
            get {
                if ((null == this.__OmitCollection)) {
                    this.__OmitCollection = new OmitCollection();
                }
                return this.__OmitCollection;
            }
            set {
                this.__OmitCollection = value;
            }
        }
    }
}

/*
 * Maps a data source definition for XmlSerializer. It holds a Name attribute and collections for
 * Transaction flags, ConnectionProperties objects and DataSourceReference strings, all qualified
 * in the report-definition namespace. The serializer reads and writes only the public
 * double-underscore fields, AnyAttr and Any. Callers work through the XmlIgnore properties, which
 * return the field object itself and create an empty collection on first read when it is null. An
 * attribute or element that matches nothing mapped is kept in AnyAttr or Any.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// XmlType(TypeName="DataSourceType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="DataSourceType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class DataSourceType {
        
        /// XmlAttribute(AttributeName="Name", DataType="string")
        [XmlAttribute(AttributeName="Name", DataType="string")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public string __Name;
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(bool), ElementName="Transaction", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(bool), ElementName="Transaction", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TransactionCollection __TransactionCollection;
        
        /// XmlElement(Type=typeof(ConnectionPropertiesType), ElementName="ConnectionProperties", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(ConnectionPropertiesType), ElementName="ConnectionProperties", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ConnectionPropertiesTypeCollection __ConnectionPropertiesCollection;
        
        /// XmlElement(Type=typeof(string), ElementName="DataSourceReference", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="DataSourceReference", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataSourceReferenceCollection __DataSourceReferenceCollection;
        
        /// XmlAnyElement()
        [XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        /// Name
        [XmlIgnore()]
        public string Name {
            get {
                // Name maps to an attribute with DataType string and has no default. It stays
                // null, and is left out when written, until it is assigned or read from XML.
                return this.__Name;
            }
            set {
                // The value is stored as given, with no trimming or validation.
                this.__Name = value;
            }
        }

        /// Transaction
        [XmlIgnore()]
        public TransactionCollection TransactionCollection {
            get {
                // Transaction items are bools with schema type boolean. Each item becomes one
                // Transaction element, so a single true item is written as one Transaction element
                // with text true.
                if ((this.__TransactionCollection == null)) {
                    this.__TransactionCollection = new TransactionCollection();
                }
                return this.__TransactionCollection;
            }
            set {
                this.__TransactionCollection = value;
            }
        }
        
        /// ConnectionProperties
        [XmlIgnore()]
        public ConnectionPropertiesTypeCollection ConnectionPropertiesCollection {
            get {
                // ConnectionProperties items are ConnectionPropertiesType objects. Because the
                // collection is created lazily, adding to it on a new DataSourceType needs no
                // setup step.
                if ((this.__ConnectionPropertiesCollection == null)) {
                    this.__ConnectionPropertiesCollection = new ConnectionPropertiesTypeCollection();
                }
                return this.__ConnectionPropertiesCollection;
            }
            set {
                this.__ConnectionPropertiesCollection = value;
            }
        }
        
        /// DataSourceReference
        [XmlIgnore()]
        public DataSourceReferenceCollection DataSourceReferenceCollection {
            get {
                // DataSourceReference items are strings written as element text. This class does
                // not stop both this collection and ConnectionPropertiesCollection from being
                // filled at once.
                if ((this.__DataSourceReferenceCollection == null)) {
                    this.__DataSourceReferenceCollection = new DataSourceReferenceCollection();
                }
                return this.__DataSourceReferenceCollection;
            }
            set {
                // A null assignment is allowed. The next read through the property replaces it
                // with an empty collection.
                this.__DataSourceReferenceCollection = value;
            }
        }
    }
}

/*
 * Maps a subtotal for XmlSerializer. It holds collections for ReportItems, Style, Position,
 * DataElementName strings and DataElementOutput values, each item written as one qualified element
 * in the report-definition namespace. The serializer uses only the public double-underscore
 * fields, AnyAttr and Any. Each collection is reached through an XmlIgnore property that creates
 * it empty on first read when the field is null. Attributes and an element that match none of
 * these mapped members are held in AnyAttr and Any.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// XmlType(TypeName="SubtotalType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="SubtotalType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class SubtotalType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(ReportItemsType), ElementName="ReportItems", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(ReportItemsType), ElementName="ReportItems", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public ReportItemsTypeCollection __ReportItemsCollection;
        
        /// XmlElement(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(StyleType), ElementName="Style", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StyleTypeCollection __StyleCollection;
        
        /// XmlElement(Type=typeof(Position), ElementName="Position", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(Position), ElementName="Position", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public PositionCollection __PositionCollection;
        
        /// XmlElement(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="DataElementName", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="string", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementNameCollection __DataElementNameCollection;
        
        /// XmlElement(Type=typeof(DataElementOutput234), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(DataElementOutput234), ElementName="DataElementOutput", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DataElementOutputCollection __DataElementOutputCollection;
        
        /// XmlAnyElement()
        [XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        /// ReportItems
        [XmlIgnore()]
        public ReportItemsTypeCollection ReportItemsCollection {
            get {
                // ReportItems items are ReportItemsType objects. A null field becomes a new empty
                // collection here, and an empty collection writes no ReportItems element.
                if ((this.__ReportItemsCollection == null)) {
                    this.__ReportItemsCollection = new ReportItemsTypeCollection();
                }
                return this.__ReportItemsCollection;
            }
            set {
                // The assigned collection becomes the serialized one as is, so later changes made
                // through the caller's reference appear in the output.
                this.__ReportItemsCollection = value;
            }
        }
        
        /// Style
        [XmlIgnore()]
        public StyleTypeCollection StyleCollection {
            get {
                // Style items are StyleType objects written as Style elements. Nothing in this
                // class limits how many are added.
                if ((this.__StyleCollection == null)) {
                    this.__StyleCollection = new StyleTypeCollection();
                }
                return this.__StyleCollection;
            }
            set {
                this.__StyleCollection = value;
            }
        }
        
        /// Position
        [XmlIgnore()]
        public PositionCollection PositionCollection {
            get {
                // Position items are values of type Position, each written as one Position
                // element. The collection is created lazily like the others.
                if ((this.__PositionCollection == null)) {
                    this.__PositionCollection = new PositionCollection();
                }
                return this.__PositionCollection;
            }
            set {
                this.__PositionCollection = value;
            }
        }
        
        /// DataElementName
        [XmlIgnore()]
        public DataElementNameCollection DataElementNameCollection {
            get {
                // DataElementName items are strings with DataType string, written unchanged as
                // element text. Reading the property on a new object fills the field with an empty
                // collection.
                if ((this.__DataElementNameCollection == null)) {
                    this.__DataElementNameCollection = new DataElementNameCollection();
                }
                return this.__DataElementNameCollection;
            }
            set {
                this.__DataElementNameCollection = value;
            }
        }
        
        /// DataElementOutput
        [XmlIgnore()]
        public DataElementOutputCollection DataElementOutputCollection {
            get {
                // The items have type DataElementOutput234 but are written under the element name
                // DataElementOutput, as declared on __DataElementOutputCollection. This getter
                // creates the collection on first read.
                if ((this.__DataElementOutputCollection == null)) {
                    this.__DataElementOutputCollection = new DataElementOutputCollection();
                }
                return this.__DataElementOutputCollection;
            }
            set {
                // Null is accepted here; the next read through the property replaces it with a new
                // empty collection.
                this.__DataElementOutputCollection = value;
            }
        }
    }
}

/*
 * Maps a row grouping for XmlSerializer. It holds collections for Width strings, FixedHeader
 * flags, DynamicRows items of type DynamicColumnsRowsType and StaticRows items, each written as
 * qualified elements in the report-definition namespace. Only the public double-underscore fields,
 * AnyAttr and Any take part in serialization. The XmlIgnore properties wrap those fields and
 * create an empty collection on first read when a field is null, so callers can add without
 * checks.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// XmlType(TypeName="RowGroupingType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="RowGroupingType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class RowGroupingType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(string), ElementName="Width", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(string), ElementName="Width", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="normalizedString", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public WidthCollection __WidthCollection;

        /// XmlElement(Type=typeof(bool), ElementName="FixedHeader", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(bool), ElementName="FixedHeader", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public FixedHeaderCollection __FixedHeaderCollection;

        /// XmlElement(Type=typeof(DynamicColumnsRowsType), ElementName="DynamicRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(DynamicColumnsRowsType), ElementName="DynamicRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public DynamicColumnsRowsTypeCollection __DynamicRowsCollection;

        /// XmlElement(Type=typeof(StaticRowsType), ElementName="StaticRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(StaticRowsType), ElementName="StaticRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public StaticRowsTypeCollection __StaticRowsCollection;

        /// XmlAnyElement()
        [XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        /// Width
        [XmlIgnore()]
        public WidthCollection WidthCollection {
            get {
                // Width items are strings declared with the normalizedString data type, and each
                // is written as one Width element. A null field becomes an empty collection on
                // first read.
                if ((this.__WidthCollection == null)) {
                    this.__WidthCollection = new WidthCollection();
                }
                return this.__WidthCollection;
            }
            set {
                // The setter takes any collection, including null, without checking its contents.
                // A null is replaced again on the next read.
                this.__WidthCollection = value;
            }
        }
        
        /// FixedHeader
        [XmlIgnore()]
        public FixedHeaderCollection FixedHeaderCollection {
            get {
                // FixedHeader items are bools with schema type boolean. Reading the property on a
                // new object creates an empty collection, which still writes no FixedHeader
                // element.
                if ((this.__FixedHeaderCollection == null)) {
                    this.__FixedHeaderCollection = new FixedHeaderCollection();
                }
                return this.__FixedHeaderCollection;
            }
            set {
                this.__FixedHeaderCollection = value;
            }
        }
        
        /// DynamicRows
        [XmlIgnore()]
        public DynamicColumnsRowsTypeCollection DynamicRowsCollection {
            get {
                // The element name is DynamicRows but the item type is DynamicColumnsRowsType, as
                // declared on __DynamicRowsCollection. The property returns that same collection,
                // creating it on first read.
                if ((this.__DynamicRowsCollection == null)) {
                    this.__DynamicRowsCollection = new DynamicColumnsRowsTypeCollection();
                }
                return this.__DynamicRowsCollection;
            }
            set {
                this.__DynamicRowsCollection = value;
            }
        }
        
        /// StaticRows
        [XmlIgnore()]
        public StaticRowsTypeCollection StaticRowsCollection {
            get {
                // StaticRows items are StaticRowsType objects, each serialized as one StaticRows
                // element. Both this collection and DynamicRowsCollection can be filled at once,
                // because this class does not enforce that only one is used.
                if ((this.__StaticRowsCollection == null)) {
                    this.__StaticRowsCollection = new StaticRowsTypeCollection();
                }
                return this.__StaticRowsCollection;
            }
            set {
                this.__StaticRowsCollection = value;
            }
        }
    }
}

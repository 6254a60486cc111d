/*
 * Maps a footer for XmlSerializer as a collection of TableRowsType items and a collection of bool
 * RepeatOnNewPage flags, both written as qualified elements in the report-definition namespace.
 * The serializer uses only the double-underscore fields, AnyAttr and Any. The two XmlIgnore
 * properties give callers a collection that is never null by creating one on first read.
 */
namespace jaltaRen.RDL {
    using System.Xml.Serialization;

    /// XmlType(TypeName="FooterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
    [XmlType(TypeName="FooterType", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
    [System.Serializable()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class FooterType {
        
        /// XmlAnyAttribute()
        [XmlAnyAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr;
        
        /// XmlElement(Type=typeof(TableRowsType), ElementName="TableRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(TableRowsType), ElementName="TableRows", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public TableRowsTypeCollection __TableRowsCollection;

        /// XmlElement(Type=typeof(bool), ElementName="RepeatOnNewPage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")
        [XmlElement(Type=typeof(bool), ElementName="RepeatOnNewPage", IsNullable=false, Form=System.Xml.Schema.XmlSchemaForm.Qualified, DataType="boolean", Namespace="http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public RepeatOnNewPageCollection __RepeatOnNewPageCollection;

        /// XmlAnyElement()
        [XmlAnyElement()]
        public System.Xml.XmlElement Any;
        
        /// TableRows
        [XmlIgnore()]
        public TableRowsTypeCollection TableRowsCollection {
            get {
                // A null field, never set or cleared via the setter, is replaced by a new empty
                // collection here. An empty collection writes no TableRows element, the same as
                // null.
                if ((this.__TableRowsCollection == null)) {
                    this.__TableRowsCollection = new TableRowsTypeCollection();
                }
                return this.__TableRowsCollection;
            }
            set {
                // The caller's collection object becomes the one serialized, so later edits
                // through that reference are included.
                this.__TableRowsCollection = value;
            }
        }
        
        /// RepeatOnNewPage
        [XmlIgnore()]
        public RepeatOnNewPageCollection RepeatOnNewPageCollection {
            get {
                // Items are bools with schema type boolean, one RepeatOnNewPage element per item.
                // Nothing here limits the collection to a single flag.
                if ((this.__RepeatOnNewPageCollection == null)) {
                    this.__RepeatOnNewPageCollection = new RepeatOnNewPageCollection();
                }
                return this.__RepeatOnNewPageCollection;
            }
            set {
                this.__RepeatOnNewPageCollection = value;
            }
        }
    }
}
